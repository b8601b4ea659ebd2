/*
 * Settles the last race on the results screen. A saved GameWinStatus of 1, which is the default,
 * counts as a win: it adds 20 XP, updates the leaderboard and raises the level. On every fifth
 * level it also raises the stage and pays the stage's reward. A loss adds 10 XP and pays only the
 * base rewards. Totals, labels and race times are then shown from PlayerPrefs, and the level
 * progress bar is animated.
 */
using UnityEngine;

public class GameWinController : MonoBehaviour {
	
	
	
	public int[] stageCoins;
	public int[] stageDollars;
	public int levelDollarReward;
	public int levelCoinReward;
	public int rewardMuliplyer;
	public float progressValue;
	public Transform barScaler;
	public GUIText playerTimeText;
	public GUIText oponentTimeText;
	public GUIText coinRewardText;
	public GUIText dollarRewardText;
	public GUIText totalCoinsTxt;
	public GUIText totalDollarsTxt;
	public GUIText xpCount;
	public GUIText levelCount;
	public GUIText titleLevelCount;
	public GUIText stageText;
	public GUITexture stageComplete;
	public GameObject rewardWindow;
	public GUIText rewardWindowStage;
	public GUIText rewardWindowReward;
	
	void Start () {
		if(PlayerPrefs.GetInt(GC.GameWinStatus, 1) == 1){
			if(LBAndAchScript.isSignedIn){
				LBAndAchScript.unlockAchivement();
			}
			PlayerPrefs.SetInt(GC.UserXp, PlayerPrefs.GetInt(GC.UserXp, 0) + 20);
		    LBAndAchScript.updateLeaderBoard();
			
			// Clearing the status at once stops a reload of this scene from granting the win
			// again, unless the race sets it back to 1.
			PlayerPrefs.SetInt(GC.GameWinStatus, 0);
			 bool isStageReward = false;
			PlayerPrefs.SetInt(GC.Level, PlayerPrefs.GetInt(GC.Level, 0)+1);			
			// For example, level 9 becomes 10, a multiple of 5, so the stage goes up by one. If
			// the new stage is still an index into stageCoins, its reward is shown and paid.
			// Otherwise the stage is pinned at 6 and the normal level reward is paid.
			if(PlayerPrefs.GetInt(GC.Level, 0)%5==0 && PlayerPrefs.GetInt(GC.Level, 0)!=0){
				PlayerPrefs.SetInt(GC.CurrentStage, PlayerPrefs.GetInt(GC.CurrentStage, 0)+1);
				int currentStage = PlayerPrefs.GetInt(GC.CurrentStage, 0);
				if(currentStage < stageCoins.Length){
					stageComplete.gameObject.SetActive(true);
					isStageReward = true;
					rewardWindow.SetActive(true);
					rewardWindowStage.text = "0"+PlayerPrefs.GetInt(GC.CurrentStage, 0);
					rewardWindowReward.text = stageCoins[PlayerPrefs.GetInt(GC.CurrentStage, 0)]+"";
				}else{
					
					PlayerPrefs.SetInt(GC.CurrentStage, 6);
				}
			}else{
				
				stageComplete.gameObject.SetActive(false);
			}
			
			// Progress within the current block of five levels, in steps of 20: level 7 gives 2 ×
			// 20 = 40.
			progressValue = PlayerPrefs.GetInt(GC.Level, 0)%5*20;
			
			
			if(isStageReward){
				coinRewardText.text = stageCoins[PlayerPrefs.GetInt(GC.CurrentStage, 0)]+"";
				dollarRewardText.text = stageDollars[PlayerPrefs.GetInt(GC.CurrentStage, 0)]+"";
				
				PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0)+stageCoins[PlayerPrefs.GetInt(GC.CurrentStage, 0)]);
				PlayerPrefs.SetInt(GC.TotalDollars, PlayerPrefs.GetInt(GC.TotalDollars, 0)+stageDollars[PlayerPrefs.GetInt(GC.CurrentStage, 0)]);
		    }else{
				
					// The level reward grows with the level: with levelCoinReward 100 and
					// rewardMuliplyer 10, level 7 shows and pays 170 coins.
					coinRewardText.text = levelCoinReward + (PlayerPrefs.GetInt(GC.Level, 1)*rewardMuliplyer)+"";
					dollarRewardText.text = levelDollarReward+"";
					PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0)+levelCoinReward + (PlayerPrefs.GetInt(GC.Level, 1)*rewardMuliplyer));
					PlayerPrefs.SetInt(GC.TotalDollars, PlayerPrefs.GetInt(GC.TotalDollars, 0)+levelDollarReward);
			}
		}else{
			
			PlayerPrefs.SetInt(GC.UserXp, PlayerPrefs.GetInt(GC.UserXp, 0) + 10);
			progressValue = PlayerPrefs.GetInt(GC.Level, 0)%5*20;
			coinRewardText.text = levelCoinReward+"";
			dollarRewardText.text = levelDollarReward+"";
			PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0)+levelCoinReward);
			PlayerPrefs.SetInt(GC.TotalDollars, PlayerPrefs.GetInt(GC.TotalDollars, 0)+levelDollarReward);
		}
		
		totalCoinsTxt.text = PlayerPrefs.GetInt(GC.TotalCoins, 0)+"";
		totalDollarsTxt.text = PlayerPrefs.GetInt(GC.TotalDollars, 0)+"";
		
		levelCount.text = string.Empty+PlayerPrefs.GetInt(GC.Level, 0);
		titleLevelCount.text = "Level "+PlayerPrefs.GetInt(GC.Level, 0);
		xpCount.text = "+XP "+PlayerPrefs.GetInt(GC.UserXp, 0);
		stageText.text = "Stage "+PlayerPrefs.GetInt(GC.CurrentStage, 0);
		
		playerTimeText.text = PlayerPrefs.GetString(GC.PlayerTime, "0:00")+" Sec";
		oponentTimeText.text = PlayerPrefs.GetString(GC.OpponentTime, "0:00")+" Sec";
		
		UpdateLevelProgress();
	}
	
	public void UpdateLevelProgress(){
		// Progress 40 gives 1 − 41/100 = 0.59 and a bar x-scale of 0.41. Progress 0 gives 0.99, so
		// the bar shrinks to 0.01, the narrowest width the clamp allows.
		float animValue = 1f - (1f+progressValue)/100f;
		animValue = Mathf.Clamp(animValue, 0.01f, 0.99f);
	   timerDone(new Vector3(1f - animValue, 1f, 1f));
	}
	
	void timerDone(Vector3 scaleTo) {
		iTween.Stop(this.gameObject);
	    iTween.ScaleTo(this.barScaler.gameObject, iTween.Hash("scale", scaleTo, "time", 2.0f, "easetype", iTween.EaseType.easeOutSine, "delay", 0.0f));
	}
}
