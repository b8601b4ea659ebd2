using UnityEngine;
using System.Collections;

public class LBAndAchScript : MonoBehaviour
{
	public static bool isSignedIn=false;
	private bool thereIsConnection = true; 
	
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
	}
	
	public static void updateLeaderBoard()
	{
	}
	
	public static void unlockAchivement()
	{
	}
	
	private void debugLog()
	{
		Debug.Log(""+thereIsConnection);
	}
	
	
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
		      		yield return null;
		      }
		}
	}

   	
}
