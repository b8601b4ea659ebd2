/*
 * Shows the selected stage (falling back to the current stage, then 1) and its reward. rewardList
 * is indexed by stage number, for example stage 3 reads rewardList[3]. Stage 6 and above show
 * "Stage 6" with reward 0.
 */
using UnityEngine;

public class StageInfo : MonoBehaviour {
	public GUIText stageText;
	public GUIText rewardText;
	public int[] rewardList;
	// Use this for initialization
	void Start () {
		int currentStage = PlayerPrefs.GetInt(GC.SelectedStage,PlayerPrefs.GetInt(GC.CurrentStage,1));
		if(currentStage <6){
			stageText.text = "Stage "+currentStage;	
			rewardText.text = ""+rewardList[currentStage];
		}else{
			stageText.text = "Stage 6";	
			rewardText.text = "0";
		}
	}
}
