/*
 * Runs the GUI and flow for a level that ends when any of three tracked objects comes within a set
 * distance of its paired marker. Update sets the matching dinoNcheck flag, and OnGUI then draws
 * the game-over panel over a full-screen background. The rest follows GamePlay: the HUD, the blood
 * overlay, the fire and zoom controls, and a pause path through DrawGamePlayGUI and
 * DrawPauseDialog that freezes time and the player components. Display ads are requested through
 * AdController on pause, restart and the first game-over pass. Its static fields are separate from
 * GamePlay's.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlay1 : MonoBehaviour
{

    /// <summary>
    /// Static and shared with other scripts; Start resets it to 0.
    /// </summary>
    public static int score = 0;
    public GameObject dino1;
    public GameObject dino2;
    public GameObject dino3;
    public GameObject cube1;
    public GameObject cube2;
    public GameObject cube3;
    public Texture blood;
    public Texture levelTexture;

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
    private float clockFGMaxWidth;

    /// <summary>
    /// Read once at construction; the dialog layout uses these sizes, while HUD rectangles read the
    /// screen size on every pass.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;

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

    void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    /// <summary>
    /// Sets this level's section id and display type on AdController, then loads an ad.
    /// </summary>
    void loadDisplayAd()
    {
        AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_2", AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }

    // Update is called once per frame
    void Update()
    {
        // Pairs are dino1 with cube1 within 5 units, dino2 with cube3 within 20 and dino3 with
        // cube2 within 10. For example, dino2 at 15 units triggers, but dino1 at 15 does not.
        // Inactive objects are skipped, and the flags are only ever set here.
        if(dino1.activeInHierarchy && Vector3.Distance(dino1.transform.position, cube1.transform.position) <= 5.0f)
        {
            dino1check = true;
        }
        if (dino2.activeInHierarchy &&Vector3.Distance(dino2.transform.position, cube3.transform.position) <= 20.0f)
        {
            dino2check = true;
        }
        if (dino3.activeInHierarchy &&Vector3.Distance(dino3.transform.position, cube2.transform.position) <= 10.0f)
        {
            dino3check = true;
        }

    }

    // Use this for initialization
    void Start()
    {
        // timeScale survives scene loads, and the pause path leaves it at 0.
        Time.timeScale = 1;

        fpsController.enabled = true;
        fpsInputController.enabled = true;
        gunHandle.enabled = true;

        // isPause is not reset here; the restart and menu buttons clear it before loading a scene.
        score = 0;
        loadResources();


        // A missing key reads as empty, so sound defaults to on and "True" is written back.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }

        gunHanddle = GetComponent<GunHanddle>();
    }
    void loadResources()
    {
        texBG = Resources.Load("texBG") as Texture;
    }
    void ShowAdds()
    {

        isDeathAds = false;
    }
    /// <summary>
    /// Invoked one second after the blood overlay is drawn; clearing the flag ends the overlay.
    /// </summary>
    void ftn()
    {
        MarineTroopHitDownToRun.isAttacked = false;
    }

    void OnGUI()
    {
        // Cleared on each pass; only the pause dialog or the game-over branch sets them again.
        isRedarShowing = false;
        isReadarShow = false;
        // While paused, the pause panel is drawn first in each pass.
        if(isPause)
            DrawPauseDialog();
        GUI.skin = guiSkin;

        GUI.DrawTexture(new Rect(Screen.width * 0.4f, 0, Screen.width * 0.15f, Screen.height * 0.12f), levelTexture);
        guiSkin.customStyles[2].fontSize = Screen.width / 40;
        guiSkin.customStyles[3].fontSize = Screen.width / 10;

        if (MarineTroopHitDownToRun.isAttacked == true)
        {
            GUI.DrawTexture(new Rect(Screen.width * (0), Screen.height * (0), Screen.width * 1, Screen.height * 1), blood);
            Invoke("ftn", 1);
        }
        if (isPause == false)
        {

            GUI.depth = 0;
            //### Game Play GUI
            DrawGamePlayGUI();
            // The click is consumed, so this block draws the controls for a single GUI event.
            if (Gun.isZoomClicked == true)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
                GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex, guiSkin.customStyles[1]);

                Gun.isZoomClicked = false;
            }

            if (isTextureFireZoom == false)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
                GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex, guiSkin.customStyles[1]);
            }

        }
        

        // Any one flag ends the level; checkAdd limits the ad request to the first game-over pass.
        if (dino1check == true || dino2check == true || dino3check == true)
        {
            if (checkAdd)
            {
                loadDisplayAd();
                checkAdd = false;
            }
            // texBG is loaded from Resources in Start and covers the whole saved screen size.
            GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
            GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.55f), gameOver);
            isRedarShowing = true;
            // Retry reloads the current scene after clearing isPause.
            if (GUI.Button(new Rect(SW * 0.32f, SH * 0.44f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[5]))
            {
                StartCoroutine(Load());
                GamePlay1.isPause = false;

                Application.LoadLevel(Application.loadedLevel);
				loadDisplayAd();
            }
            if (GUI.Button(new Rect(SW * 0.53f, SH * 0.44f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[6]))
            {
                StartCoroutine(Load());
                Time.timeScale = 1;

                Application.LoadLevel(0);
				loadDisplayAd();
            }

        }

    }

    /// <summary>
    /// Runs on every pass while paused. Resume re-enables the components that DrawGamePlayGUI
    /// disabled and restores time.
    /// </summary>
    private void DrawPauseDialog()
    {
        
        isPause = true;
        isHideCrossOver = false;
        isReadarShow = true;
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;

        GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.55f), gamePause);

        // Holds timeScale at 0 on every paused pass, so a change made elsewhere is overridden
        // until resume.
        if (isPause == true)
        {
            Time.timeScale = 0;
        }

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

            Application.LoadLevel(Application.loadedLevel);
            loadDisplayAd();

        }
        // Clears isPause before loading scene 0, because the flag is static.
        if (GUI.Button(new Rect(SW * 0.58f, SH * 0.5f, SH * 0.3f, SH * 0.12f), string.Empty, guiSkin.customStyles[6]))
        {
            StartCoroutine(Load());
            isPause = false;
            Time.timeScale = 1;
            isHideCrossOver = false;

            Application.LoadLevel(0);
			loadDisplayAd();
        }
    }
    /// <summary>
    /// Pauses on the on-screen button or the Escape key. It freezes time, disables movement, input
    /// and gun, sets the crosshair flag and requests an ad.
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
    /// Sets the large Android activity indicator style and yields once after zero seconds; callers
    /// start it just before LoadLevel.
    /// </summary>
    private IEnumerator Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            yield return new WaitForSeconds(0.0f);

    }
}
