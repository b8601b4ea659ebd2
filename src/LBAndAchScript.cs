/*
 * Reports score and achievements through Unity's Social API and keeps the local user signed in.
 * Start launches a coroutine that loops for the object's lifetime. Each round sends a ping and
 * counts frame time. If the ping finishes within two seconds, the connection flag is set and, if
 * not yet signed in, authentication is requested. The static isSignedIn flag is set only from that
 * callback. The static report methods can be called from anywhere.
 */
using UnityEngine;
using System.Collections;

public class LBAndAchScript : MonoBehaviour
{
	public static bool isSignedIn=false;
	private bool thereIsConnection = true; 
	
	/// <summary>
	/// Achievement ids, ordered from lowest to highest; unlockAchivement indexes this order.
	/// </summary>
	public static string Newbie = "YOUR_ACHIEVEMENT_ID_NEWBIE";
	public static string Novice = "YOUR_ACHIEVEMENT_ID_NOVICE";
	public static string Rookie = "YOUR_ACHIEVEMENT_ID_ROOKIE";
	public static string Skilled = "YOUR_ACHIEVEMENT_ID_SKILLED";
	public static string Proficient = "YOUR_ACHIEVEMENT_ID_PROFICIENT";
	public static string Experienced = "YOUR_ACHIEVEMENT_ID_EXPERIENCED";
	public static string Advanced = "YOUR_ACHIEVEMENT_ID_ADVANCED";
	public static string Expert = "YOUR_ACHIEVEMENT_ID_EXPERT";
	
	public static string leaderBoardKey = "YOUR_LEADERBOARD_ID";
	
	
	void Start ()
	{
		StartCoroutine(TestConnection());
	}
	
	public static void updateLeaderBoard()
	{
		// Submits the saved XP, or 0 when none is stored, as the score. The result callback
		// ignores success or failure.
		Social.ReportScore(PlayerPrefs.GetInt(GC.UserXp, 0), leaderBoardKey, (bool success) => {});
	}
	
	// One achievement every five levels, from Newbie below 5 to Expert from 35 on.
	public static void unlockAchivement()
	{
		string[] achievements = { Newbie, Novice, Rookie, Skilled, Proficient, Experienced, Advanced, Expert };
		// For example, Level 17 gives 17 / 5 = 3, which is Skilled, reported at 100 percent. Only
		// that one achievement is reported per call.
		int step = Mathf.Clamp(PlayerPrefs.GetInt(GC.Level, 0) / 5, 0, achievements.Length - 1);
		Social.ReportProgress(achievements[step], 100, (bool success) => {});
	}
	
	private void debugLog()
	{
		Debug.Log(""+thereIsConnection);
	}
	
	
	 /// <summary>
	 /// A timeout marks the connection as lost and starts a fresh ping straight away. Each ping
	 /// gets its own two-second budget, because timeTaken is reset.
	 /// </summary>
	 private IEnumerator TestConnection()
	 {
			
	  float timeTaken = 0;
      float maxTime = 2f;
      
        while(true)
		{
		      Ping testPing = new Ping("wwww.google.com");
		      
		      timeTaken = 0;
		
		      while (!testPing.isDone)
		      {
		         timeTaken += Time.deltaTime;
		         if (timeTaken > maxTime) {thereIsConnection = false;break;}
		         yield return null;
		      }
		      
		      if(timeTaken <= maxTime)
		      {
		      		thereIsConnection=true;
		      		     //test to establish connection    
		      		if(!isSignedIn)
		      		{
						Social.localUser.Authenticate((bool success) =>
						{
							if(success)
							{
								isSignedIn=true;
							}
						});
					}
		      		// After a reply, the coroutine waits one frame and then pings again.
		      		yield return null;
		      }
		}
	}

   	
}
