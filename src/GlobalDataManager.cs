/*
 * Keeps cracker counts in step with a web API. Start fetches the global totals with GetCrackers,
 * and PostCrackersData sends only what was saved since the last successful post. Both requests
 * expect a JSON list of objects with Anar, Rocket, Laxmi, Lad and Sutli fields, parsed with
 * MiniJSON, and store each entry's values through SaveManager as the global counts. A failed
 * request changes nothing, so unsent counts stay in the next delta.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using MiniJSON;

using System.Collections.Generic;
using UnityEngine.UI;


public class GlobalDataManager : MonoBehaviour {
	/// <summary>
	/// Only the Start that brings this to 1 sets myInstance; later ones only log a warning.
	/// </summary>
	private static int instances = 0;
	
	
	private static GlobalDataManager myInstance = null;
	
	// The web API's base address: a run points it at the service it uses.
	public string ApiUrl = "http://gameapi.example/GenericWebApi/api/v1/";
	
	
	/// <summary>
	/// Holds one parsed JSON entry before its values go to SaveManager.
	/// </summary>
	public class collectibleInfo
    {
        public int Anar;
		public int Rocket;
		public int Laxmi;
		public int Sutli;
		public int Lad;
		
    }
	
	[XmlRootAttribute("CBGetData")]
    public class collectibleGetInfo
    {
        [XmlElement("Anar")]
        public int Anar;
		
		[XmlElement("Rocket")]
        public int Rocket;
		
		[XmlElement("Laxmi")]
        public int Laxmi;
		
		[XmlElement("Sutli")]
        public int Sutli;
		
		[XmlElement("Lad")]
        public int Lad;
		
		
    }
	
	public static GlobalDataManager Instance {
		get {
			if( myInstance == null ) {
				myInstance = FindObjectOfType(typeof(GlobalDataManager)) as GlobalDataManager;
			}
			return myInstance;
		}
	}
	
	void Start () {
		try
		{
			instances++;
			
			if(instances > 1)
			{
				Debug.Log("Warning: There are more than one GlobalDataManager at the level");
			}
			else
			{
				myInstance = this;
			}
			
			GetCrackersData();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	public void PostCrackersData()
	{
		try
		{
			// Each argument is the saved count minus the last-posted count: saved Anar 12 and last
			// posted 9 send 3, and a successful post moves last posted to 12.
			StartCoroutine(PostCrackers(
			SaveManager.getCrackerCount("Anar") - SaveManager.getLastPostedCount("Anar")
			,SaveManager.getCrackerCount("Rocket") - SaveManager.getLastPostedCount("Rocket")
			,SaveManager.getCrackerCount("Laxmi") - SaveManager.getLastPostedCount("Laxmi")
			,SaveManager.getCrackerCount("Sutli") - SaveManager.getLastPostedCount("Sutli")
			,SaveManager.getCrackerCount("Lad") - SaveManager.getLastPostedCount("Lad")));
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
	}
	
	public void GetCrackersData()
	{
		try
		{
			StartCoroutine(GetCrackers());
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	public IEnumerator PostCrackers(int Anar,int Rocket,int Laxmi,int Sutli,int Lad)
    {
		// Each value goes in as a query parameter written name~~value; the order here is Anar,
		// Rocket, Laxmi, Lad, Sutli, unlike the argument order.
		var url = ApiUrl + "CBUpdateData?Parameters[0]=@AnarValue~~" + Anar.ToString() + 
		"&Parameters[1]=@RocketValue~~" + Rocket.ToString() + "&Parameters[2]=@LaxmiValue~~" + Laxmi.ToString() + "&Parameters[3]=@LadValue~~"
		+ Lad.ToString() + "&Parameters[4]=@SutliValue~~" + Sutli.ToString();
		// The saved counts this request posts up to; they become the last-posted counts if it succeeds.
		int AnarSent = SaveManager.getLastPostedCount("Anar") + Anar;
		int LaxmiSent = SaveManager.getLastPostedCount("Laxmi") + Laxmi;
		int RocketSent = SaveManager.getLastPostedCount("Rocket") + Rocket;
		int SutliSent = SaveManager.getLastPostedCount("Sutli") + Sutli;
		int LadSent = SaveManager.getLastPostedCount("Lad") + Lad;

        WWW request = new WWW(url);
		
        yield return request;
		try
		{
         // On an error nothing is stored, and an empty result list also leaves the last-posted
         // counts unchanged, so the same delta is sent on the next post.
         if (request.error == null)
        {
            List<object> result = Json.Deserialize(request.text) as List<object> ;
            foreach (Dictionary<string, object> resultDict in result)
            { 
                collectibleInfo LoadedObj = new collectibleInfo();
                LoadedObj.Anar = System.Convert.ToInt32(resultDict["Anar"]);
				LoadedObj.Rocket = System.Convert.ToInt32(resultDict["Rocket"]);
				LoadedObj.Laxmi = System.Convert.ToInt32(resultDict["Laxmi"]);
				LoadedObj.Lad = System.Convert.ToInt32(resultDict["Lad"]);
				LoadedObj.Sutli = System.Convert.ToInt32(resultDict["Sutli"]);
				
			    // Marks the sent counts as posted; counts saved while the request was in flight
			    // are left for the next post.
			    SaveManager.setLastPostedCount("Anar",AnarSent);
				SaveManager.setLastPostedCount("Laxmi",LaxmiSent);
				SaveManager.setLastPostedCount("Rocket",RocketSent);
				SaveManager.setLastPostedCount("Sutli",SutliSent);
				SaveManager.setLastPostedCount("Lad",LadSent);
				
				
				
				// The server's reply becomes the global counts; with several entries the last one
				// is what stays stored.
				SaveManager.setLastPostedCountForGlobal("Anar",LoadedObj.Anar);
				SaveManager.setLastPostedCountForGlobal("Rocket",LoadedObj.Rocket);
				SaveManager.setLastPostedCountForGlobal("Laxmi",LoadedObj.Laxmi);
				SaveManager.setLastPostedCountForGlobal("Sutli",LoadedObj.Sutli);
				SaveManager.setLastPostedCountForGlobal("Lad",LoadedObj.Lad);
				
				
            }
        }}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
    }
	
    /// <summary>
    /// Fetches the global totals without posting; each entry is stored and GUIManager.getGlobalData
    /// is called to show it.
    /// </summary>
    public IEnumerator GetCrackers()
    {
		var url = ApiUrl + "CBGetData";

        WWW request = new WWW(url);
        yield return request;
		
		try
		{
         if (request.error == null)
        {
            List<object> result = Json.Deserialize(request.text) as List<object> ;
            foreach (Dictionary<string, object> resultDict in result)
            { 
                collectibleInfo LoadedObj = new collectibleInfo();
                LoadedObj.Anar = System.Convert.ToInt32(resultDict["Anar"]);
				LoadedObj.Rocket = System.Convert.ToInt32(resultDict["Rocket"]);
				LoadedObj.Laxmi = System.Convert.ToInt32(resultDict["Laxmi"]);
				LoadedObj.Lad = System.Convert.ToInt32(resultDict["Lad"]);
				LoadedObj.Sutli = System.Convert.ToInt32(resultDict["Sutli"]);
				
				SaveManager.setLastPostedCountForGlobal("Anar",LoadedObj.Anar);
				SaveManager.setLastPostedCountForGlobal("Rocket",LoadedObj.Rocket);
				SaveManager.setLastPostedCountForGlobal("Laxmi",LoadedObj.Laxmi);
				SaveManager.setLastPostedCountForGlobal("Sutli",LoadedObj.Sutli);
				SaveManager.setLastPostedCountForGlobal("Lad",LoadedObj.Lad);
				
				GUIManager.Instance.getGlobalData();
				
            }
        }
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
    }
}
