/*
 * Drives the in-level immediate-mode GUI and game flow for a health-based level. Each OnGUI pass
 * draws the HUD and, while MarineTroopHitDownToRun.isAttacked is set, a blood overlay. It then
 * shows the in-game controls, the pause dialog or the game-over dialog. DrawGamePlayGUI enters
 * pause by freezing time and disabling the controller, input and gun components; DrawPauseDialog
 * and the game-over buttons re-enable them or load a scene. Static fields such as score, isPause,
 * playerHealth and deathCount are shared with other scripts and reset in Start or before a scene
 * load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public Texture blood;
    public Texture levelTexture;

    /// <summary>
    /// Static, so other scripts can add to it; Start resets it to 0, and game over compares it with
    /// the stored best score.
    /// </summary>
    public static int score;
    int bestScore;
	public static bool isPause;

    public bool dino1check;
    public bool dino2check;
    public bool dino3check;
    public static bool isHideCrossOver;

	public GUISkin guiSkin;
	Texture texScore;
	Texture texBest;
	Texture texBG;
    public Texture gameOver;
    public Texture gamePause;
    public Texture shootTex;
    public Texture zoomTex;
    public static bool isReadarShow;
	public static bool isTextureFireZoom;

    /// <summary>
    /// Read once when the component is constructed, so dialogs laid out with SW and SH keep that
    /// size, while the HUD rectangles read Screen.width and Screen.height on every pass.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;

    /// <summary>
    /// Starts at 100 in Start; once playerHealth leaves 1000, OnGUI copies playerHealth into it on
    /// the 0 to 1000 scale.
    /// </summary>
    private float currentHealth;
    private float btnHealthX;
    private float btnHealthY;
    private float btnHealthWidth;
    private float btnHealthHeight;
    private float newBarWidth;
    public FPSController fpsController;
    public FPSInputController fpsInputController;
    public GunHanddle gunHandle;
    GunHanddle gunHanddle;
    public bool isDeathAds = true;
    public bool checkAdd = true;
    public static bool isRedarShowing;

    public TimerClass timer;
    public Texture clock;
    public static int deathCount;
    /// <summary>
    /// Player health on a 0 to 1000 scale; the in-game controls are drawn only while it is above 0,
    /// and at 0 or below the game-over branch runs.
    /// </summary>
    public static float playerHealth = 1000;

    /// <summary>
    /// Falls back to requesting a display ad through loadDisplayAd.
    /// </summary>
    void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    /// <summary>
    /// Sets the section id and display type on AdController, then asks it to load an ad.
    /// </summary>
    void loadDisplayAd() {
        AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_1", AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }

	// Update is called once per frame
	void Update () {

    }

	// Use this for initialization
	void Start () {
        // timeScale persists across scene loads, and the pause path leaves it at 0, so it is
        // restored here.
        Time.timeScale = 1;
       
        // Re-enables the three components that the pause and game-over paths switch off.
        fpsController.enabled = true;
        fpsInputController.enabled = true;
        gunHandle.enabled = true;

        score = 0;
        loadResources ();
        playerHealth = 1000;

        loadResources();

        currentHealth = 100;
        // Sizes are fractions of screen height; at SH = 1080 the width is about 358.6 and the
        // height about 46.4.
        btnHealthWidth = SH * 0.332f;
        btnHealthHeight = SH * 0.043f;
        btnHealthX = SH * 0.12f;
        btnHealthY = SH * 0.048f ;
        
        // A missing key reads as an empty string, so any value except "False" stores "True" and
        // plays at full volume.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }
        else {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
		isPause = false;

        gunHanddle = GetComponent <GunHanddle>();
	}
	void loadResources(){
		texBG = Resources.Load ("texBG") as Texture;
    }
    void ShowAdds()
    {
        
        isDeathAds = false;
    }
    /// <summary>
    /// Scheduled by OnGUI one second after the blood overlay is drawn; clearing the flag ends the
    /// overlay.
    /// </summary>
    void ftn()
    {
        MarineTroopHitDownToRun.isAttacked = false;
    }

	void OnGUI () {
        // Both flags are cleared on each pass and set again only by DrawPauseDialog or the
        // game-over branch, so they are true only while those are drawn.
        isRedarShowing = false;
        isReadarShow = false;
        GUI.skin = guiSkin;

        GUI.DrawTexture(new Rect(Screen.width * 0.4f, 0, Screen.width * 0.15f, Screen.height * 0.12f), levelTexture);
        // Integer division; at 1920 pixels wide, style 2 gets size 48 and style 3 gets size 192.
        guiSkin.customStyles[2].fontSize = Screen.width /40;
        guiSkin.customStyles[3].fontSize = Screen.width /10;

        GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.01f, Screen.width * 0.05f, Screen.height * 0.1f), clock);

        if (MarineTroopHitDownToRun.isAttacked == true)
        {
            GUI.DrawTexture(new Rect(Screen.width * (0), Screen.height * (0), Screen.width * 1, Screen.height * 1), blood);
            Invoke("ftn", 1);
        }
        if (isPause == false && playerHealth > 0)
        {

            GUI.depth = 0;
            //### Game Play GUI
            DrawGamePlayGUI();
            // The zoom click is consumed here, so this block draws the controls for one GUI event
            // only.
            if (Gun.isZoomClicked == true)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
                GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex, guiSkin.customStyles[1]);

                Gun.isZoomClicked = false;
            }

            // The same controls are also drawn on every pass while the fire-zoom flag is off.
            if (isTextureFireZoom == false)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
                GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex, guiSkin.customStyles[1]);
            }

        }
        if (isPause == true && playerHealth > 0)
        {
            DrawPauseDialog();
        }
        if (playerHealth > 0)
        {

            // At full health, both branches give the same ratio. 100/100 and 1000/1000 each set
            // newBarWidth to btnHealthWidth / 1.23, and 500 health gives half of that.
            if (playerHealth == 1000)
            {
                newBarWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
            }
            else
            {
                currentHealth = playerHealth;
                newBarWidth = currentHealth / 1000 * btnHealthWidth / 1.23f;
            }
        }

        // Game over is triggered by health or by the timer; checkAdd limits the ad request to the
        // first pass.
        if (playerHealth <= 0|| timer.isGameOver1)
        {
            if(checkAdd)
            {
                loadDisplayAd();
                checkAdd = false;
            }
            GamePlay.isRedarShowing = true;
            fpsController.enabled = false;
            fpsInputController.enabled = false;
            gunHandle.enabled = false;
            // A missing key reads as 0, so any positive first score is saved.
            if (score > PlayerPrefs.GetInt("bestScore"))
            {
                bestScore = score;
                PlayerPrefs.SetInt("bestScore", bestScore);
                PlayerPrefs.Save();          
            }

            GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.55f), gameOver);

            // Retry reloads the current scene. deathCount is reset because static fields survive
            // scene loads.
            if (GUI.Button(new Rect(SW * 0.32f, SH * 0.44f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[5]))
            {
                StartCoroutine(Load());
                GamePlay.isPause = false;
                GamePlay.deathCount = 0;
                Application.LoadLevel(Application.loadedLevel);

            }
            if (GUI.Button(new Rect(SW * 0.53f, SH * 0.44f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[6]))
            {
                StartCoroutine(Load());
				Time.timeScale = 1;
                GamePlay.deathCount = 0;
                // Loads scene 0.
                Application.LoadLevel(0);

            }

        }

    }

    /// <summary>
    /// Runs on every GUI pass while paused and keeps the pause statics set. Resume undoes
    /// DrawGamePlayGUI by restoring time and re-enabling the three components.
    /// </summary>
    private void DrawPauseDialog()
    {
        isPause = true;
        isHideCrossOver = false;
        isReadarShow = true;
        // Slider styles take the health bar dimensions computed in Start.
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;

        GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.55f), gamePause);

        if (GUI.Button(new Rect(SW * 0.27f, SH * 0.5f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[4]))
        {
			AudioListener.volume = 1;
            isPause = false;
            Time.timeScale = 1;
            fpsController.enabled = true;
            fpsInputController.enabled = true;
            gunHandle.enabled = true;
            isHideCrossOver = false;
        }
        if (GUI.Button(new Rect(SW * 0.425f, SH * 0.5f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[5]))
        {
			AudioListener.volume = 1;
            Time.timeScale = 1;
            StartCoroutine(Load());
            isPause = false;
            isHideCrossOver = false;
            GamePlay.deathCount = 0;
            Application.LoadLevel(Application.loadedLevel);
            loadDisplayAd();

        }
        // Leaves isPause true when loading scene 0; GamePlay.Start clears it in the next scene
        // that contains this component.
        if (GUI.Button(new Rect(SW * 0.58f, SH * 0.5f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[6]))
        {
            StartCoroutine(Load());
            isPause = true;
            Time.timeScale = 1;
            isHideCrossOver = false;
            GamePlay.deathCount = 0;
            Application.LoadLevel(0);

        }
    }
    /// <summary>
    /// Pauses when the on-screen button is pressed or the Escape key (the Android back button) goes
    /// down. It freezes time, disables movement, input and gun, sets the crosshair flag and
    /// requests an ad.
    /// </summary>
    private void DrawGamePlayGUI()
    {
        if (GUI.Button(new Rect(SW * 0, SH * 0.02f, SW * 0.05f, SH * 0.1f), string.Empty, guiSkin.customStyles[3]) || Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0;
            isPause = true;
            fpsController.enabled = false;
            fpsInputController.enabled = false;
            gunHandle.enabled = false;
            isHideCrossOver = true;
            loadDisplayAd();
        }
    }

    /// <summary>
    /// Sets the large Android activity indicator style and yields once after zero seconds; each
    /// caller starts it just before LoadLevel.
    /// </summary>
    private IEnumerator Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            yield return new WaitForSeconds(0.0f);

    }
}
