/// <summary>
/// The 25 crackers: five types of five colours each. Values start at 1 because prefabs and target
/// sprites are picked by value - 1.
/// </summary>
public enum CrackerColors {
	Anar_Red = 1, Anar_Blue, Anar_Green, Anar_SkyBlue, Anar_Orange,
	Lad_Red, Lad_Blue, Lad_Green, Lad_SkuBlue, Lad_Orange,
	Laxmi_Red, Laxmi_Blue, Laxmi_Gren, Laxmi_SkyBlue, Laxmi_Orange,
	Rocket_Red, Rocket_Blue, Rocket_Green, Rocktet_SkuBlue, Rocket_Orange,
	Sutli_Red, Sutli_Blue, Sutli_Green, Sutli_SkyBlue, Sutli_Orange
}
