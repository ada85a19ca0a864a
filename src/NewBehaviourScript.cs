/*
 * Once no CapsuleCollider is left under zombieCollection, draws a level-clear screen, loads a
 * display ad the first time, and offers to reload this scene or load scene 3. Start resets the
 * static flags goToNext and isLevel2, and OnGUI sets them, so other scripts can read them.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	public GameObject zombieCollection;
	/// <summary>
	/// Read once when the component is created, so the GUI rects use the screen size from then.
	/// </summary>
	float SW=Screen.width;
	float SH=Screen.height;
	public Texture levelClear;
	public int zombieCollectionActive;
	public static bool isLevel2;
	public bool isCleared=true;
	public static bool goToNext;
	public GUISkin gameCleardSkin;
	public static bool isLevel2Cleared= false;


	void onModuleFailedEvent()
	{
		loadDisplayAd ();
	}

	void loadDisplayAd()
	{
		AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache ();
		AdController.loadAd ();
	}

	void Start () {
		goToNext = false;
		isLevel2 = false;
	
	}
	

	void Update () {
	
	}

	void OnGUI()
	{
		GUI.skin = gameCleardSkin;
		// OnGUI runs on every GUI event, so this block, including the preference save, repeats on
		// each pass while cleared.
		if (zombieCollection.GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0) {
			
			
			// isCleared limits this ad load to the first cleared pass.
			if (isCleared) {
				loadDisplayAd ();
				isCleared = false;
			}
			print ("Equal Zero");
			goToNext = true;
			GUI.DrawTexture (new Rect(SW*0.25f,SH*.2f,SW*0.5f,SH*.55f), levelClear);
			if (GUI.Button (new Rect(SW*0.32f,SH*0.44f,SH*.30f,SH*.12f), string.Empty ,gameCleardSkin.customStyles[1])) {
				AudioListener.volume=1;
				GamePlay.deathCount=0;
				// Reloads the scene that is running now.
				Application.LoadLevel (Application.loadedLevel);
				loadDisplayAd();
			}
			if (GUI.Button (new Rect(SW*0.5f,SH*0.44f,SH*.30f,SH*.12f), string.Empty ,gameCleardSkin.customStyles[0])) {
				Application.LoadLevel (3);
				GamePlay.deathCount=0;
				Time.timeScale=1;
				loadDisplayAd();
			}
			PlayerPrefs.SetString ("level1cleared", "true");
			PlayerPrefs.Save ();
			print (	"level 1 comleted");
			zombieCollectionActive++;
		}
		
		isLevel2 = true;


	}
}
