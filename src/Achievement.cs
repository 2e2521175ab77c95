/*
 * Shows unlocked achievements one at a time on a plate that slides in from above. UnLock stores a
 * PlayerPrefs flag under the achievement's icon name, queues the id, logs an analytics event and
 * starts moveAchievementPlate when no plate is showing. The coroutine moves the queue head into
 * currentAchievementId and animates plateY while OnGUI draws from both. It then starts itself
 * again while ids remain queued.
 */
using UnityEngine;
using System.Collections;


public class Achievement : MonoBehaviour {
	
	public bool showAchievement = false;
	
	private int currentAchievementId = 0;
	
	public int count = 0;
	
	private string teststring = "teststring";
	
	private ArrayList achievementList = new ArrayList();

	private static Achievement _instance = null;

	public static Achievement SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(Achievement)) as Achievement;
			}
			return _instance;
		}
	}

	private float plateY = -53;
	
	// Use this for initialization
	void Start () {
		string achievementId = "SERIAL's HITTER".Replace(" ", string.Empty).ToLower().Replace("'s", string.Empty).ToLower();
	}
	
	public void OnGUI()	{
		
		if (showAchievement) {
			
			gui.BeginGroup(205, plateY+8, 514, 53);
			
			gui.DrawTexture(0, 0, 514, 53, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
			
			gui.Label(90, 6, 514, 53, " "+GameManager.SharedInstance.AchievementIcons[currentAchievementId], 16, Color.black);
			
			gui.Label(90, 27, 514, 53, " "+GameManager.SharedInstance.AchievementIconsDetail[currentAchievementId],  13, Color.white);
			
			gui.EndGroup();
			
			gui.BeginGroup(212, plateY-1, 53, 55);
			
			// Icons sit side by side in a strip, 53 wide each, so id 3 shifts the strip left by
			// 159 to show its fourth frame.
			gui.DrawTexture(- (currentAchievementId * 53), 0, 1378, 55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
			
			gui.EndGroup();
			
		}
		
	}
	
	public void UnLock(ACHIEVEMENTS achievementId) {
		
		PlayerPrefs.SetInt( GameManager.SharedInstance.AchievementIcons[(int)achievementId], 1 );
		
		achievementList.Add(achievementId);
		
		// The event is found by its offset from SERIAL_HITTER, so achievement 2 logs SERIAL_HITTER
		// plus 2; both enums must list achievements in the same order.
		FlurryIntegration.SharedInstance.LogEventsFlurry("" + (FLURRY_EVENTS)((int)FLURRY_EVENTS.SERIAL_HITTER + (int)achievementId));
		
		string achievementIdString =  GameManager.SharedInstance.AchievementIds[(int)achievementId];
		
		Debug.Log("Achievement =>> " + achievementId + " Achievement Id ==>>" + achievementIdString );
		
		teststring = "inside post achievement id" +achievementIdString +"count:"+count;
		// While a plate is showing, the id only waits in the queue for the running coroutine to
		// pick up.
		if(!showAchievement){
			StartCoroutine(moveAchievementPlate());
		}
	}
	
	public bool isUnLock(ACHIEVEMENTS achievementId)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId]) == 1;
	}
	
	IEnumerator moveAchievementPlate () {
		
		showAchievement = true;
		count++;
		
		currentAchievementId =  (int)achievementList[0];
		
		achievementList.RemoveAt(0);
		
		plateY = -53;
		
		while(plateY <= 0) {
			
			yield return new WaitForSeconds(0);
			
			plateY += Time.deltaTime * 150;
			
		}
		
		yield return new WaitForSeconds(1.4f);
		
		while(plateY >= -53) {
			
			yield return new WaitForSeconds(0);
			
			plateY -= Time.deltaTime * 150;
		}
		
		showAchievement = false;
		
		yield return new WaitForSeconds(0.5f);
		
		// Checking showAchievement again stops a second chain from starting when an UnLock during
		// the half-second pause has already started one.
		if( achievementList.Count > 0 && !showAchievement){
			StartCoroutine(moveAchievementPlate());
		}
	}
}
