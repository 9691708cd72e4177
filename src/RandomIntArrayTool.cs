using UnityEngine;

public static class RandomIntArrayTool {

	/// <summary>
	/// Returns a shuffled copy of the values.
	/// </summary>
	public static int[] RandomizeInts(int[] Values){
		int[] Shuffled = (int[])Values.Clone();
		for(int i = Shuffled.Length - 1; i > 0; i--){
			int j = Random.Range(0, i + 1);
			int Temp = Shuffled[i];
			Shuffled[i] = Shuffled[j];
			Shuffled[j] = Temp;
		}
		return Shuffled;
	}
}
