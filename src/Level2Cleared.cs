/*
 * Each GUI pass checks whether the zombie collection has no CapsuleCollider left among its
 * children. When none are left, it draws a level-clear panel with replay and next buttons, saves a
 * cleared flag to PlayerPrefs and sets static flags that other scripts can read. The isCleared
 * field makes the first clear load a display ad only once.
 */
using UnityEngine;

public class Level2Cleared : MonoBehaviour {

	public GameObject zombieCollection;
	public Texture levelClear;
	public int zombieCollectionActive=0;
	public static bool isLevel2Cleared=false;
	public static bool isLevel2=false;
	public static bool goToNext=false;
	public GUISkin gameCleardSkin;

	/// <summary>
	/// Screen size is read once, when the component is created, and every panel and button rect is
	/// a fraction of it.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	
	public bool isCleared=true;
	
	
	void onModuleFailedEvent ()
	{
		loadDisplayAd();
		
	}
	private void loadDisplayAd() 
	{
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
	void Start ()
	{
		goToNext=false;
		isLevel2=false;
	}	
	
	void Update ()
	{
	}
	
	void OnGUI()
	{
		GUI.skin=gameCleardSkin;
		
		// OnGUI can run several times per frame, so while the level is cleared this whole block
		// repeats on every call, including the PlayerPrefs save and the counter increment.
		if( zombieCollection.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 )
		{
			if(isCleared)
			{
				loadDisplayAd();
				isCleared=false;
			}
			print("Equal Zero");
			goToNext=true;
			GUI.DrawTexture(new Rect(SW*0.25f,SH*0.2f,SW*0.5f, SH*0.55f), levelClear);
			// The button's width and height both scale with screen height. This button reloads the
			// currently loaded scene.
			if(GUI.Button( new Rect( SW*0.32f,SH*0.44f, SH*0.3f ,SH*0.12f),"",gameCleardSkin.customStyles[1]))
			{
				AudioListener.volume=1;
				GamePlay.deathCount=0;
				Application.LoadLevel(Application.loadedLevel);
				loadDisplayAd();
			}
			if(GUI.Button( new Rect( SW*0.50f,SH*0.44f, SH*0.3f ,SH*0.12f),"",gameCleardSkin.customStyles[0]))
			{
				// Loads the scene with build index 4 and sets timeScale back to 1 before the ad
				// loads.
				Application.LoadLevel(4);
				GamePlay.deathCount=0;
				Time.timeScale=1;
				loadDisplayAd();
			}
			PlayerPrefs.SetString("level2cleared","true");
			PlayerPrefs.Save();
			print("level 1 comleted");
			zombieCollectionActive=zombieCollectionActive+1;
		}
		// This is set on every GUI pass, whether or not the level is cleared.
		isLevel2=true;
	}
}
