/*
 * Drives the menu scene's camera and panel flow. Each frame the object eases its own transform
 * toward whichever Transform `CamRef` points at, and mouse clicks are hit-tested against
 * `GUITexture` screen rectangles to move between the title, options, game-mode and upgrade panels.
 * `Start` loads the coin total and the purchase flags from `PlayerPrefs` into `carPaint`'s static
 * arrays, animates the title pieces with iTween, and picks the first coroutine from the
 * `TryagainGui_page` static flags. Panels appear through delayed coroutines that activate a holder
 * object and enable `OptionGui_page` or `UpgradeGui_page` on this same object. The upgrade panel's
 * continue button sets `Loading.levelName` and loads the "loading" scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

using UnityEngine;

public class MenuPage : MonoBehaviour
{
    /// <summary>
    /// Set true only at the end of ShowTitle, and the screen-rect tap-to-continue check requires
    /// it, so taps during the first two seconds are ignored there.
    /// </summary>
    bool ShowTitle_mc;
    /// <summary>
    /// The current camera target that Update eases toward. It is reassigned to CamRef3 for the
    /// upgrade panel and to CamRef6 for the game-mode panel.
    /// </summary>
    public Transform CamRef;
    Transform CamRef1;
    public Transform CamRef2;
    public Transform CamRef3;
    public Transform CamRef4;
    public Transform CamRef5;
    public Transform CamRef6;
    GameObject Hording_go;
    public GameObject ParticleEffectt;
    public GUITexture OptionsTitle;
    public GUITexture OptionsFooter;
    public GUITexture OptionsBoxx;
    public GameObject GamemodeHolder;
    public GameObject OptionsHolder;
    public GameObject UpgradeHolder;
    /// <summary>
    /// Reused on every click by the raycast in Update, so no per-click allocation is needed.
    /// </summary>
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
    /// <summary>
    /// Multiplied by Time.deltaTime to give the lerp fraction. At 60 fps, 0.6 closes about 1%
    /// (0.6/60) of the remaining distance each frame, so the motion slows as it nears the target.
    /// </summary>
    public float SpeedPos = 0.6F;
    public float SpeedRot = 0.45F;
    public GameObject citycar;
    public GameObject Racing;
    public GameObject ThreeD;
    /// <summary>
    /// Static, so it survives scene reloads and counts how many times the menu has started in this
    /// session.
    /// </summary>
    public static int showedtimes = 0;
    public GUITexture TapToCont;
    public static float TotalCoins;
    /// <summary>
    /// Overwritten by each Start, so it refers to the most recently loaded menu instance.
    /// </summary>
    public static MenuPage mee;

    public GameObject moreGamesCamera;
    /// <summary>
    /// Local positions indexed by moveMoregameCAM. Index 0 also serves as the base for that
    /// method's reset offset.
    /// </summary>
    public Vector3[] newMgPoses;

    /// <summary>
    /// Snaps instantly (time 0) to 30 units left of newMgPoses[0], then slides to
    /// newMgPoses[_index] over 0.5 s after _delay. For example, ShowOptions calls (1, 2.5f), which
    /// jumps to the offset, waits 2.5 s, then glides to slot 1. _index must be inside newMgPoses.
    /// </summary>
    public void moveMoregameCAM(int _index, float _delay = 0.7f)
    {
        iTween.MoveTo(moreGamesCamera, iTween.Hash("position", newMgPoses[0] - new Vector3(30, 0, 0), "time", 0, "delay", 0, "islocal", true));

        iTween.MoveTo(moreGamesCamera, iTween.Hash("position", newMgPoses[_index], "time", 0.5f, "delay", _delay, "islocal", true));
    }


    void Start()
    {
        // Clears the static popup flag, which would otherwise still block the upgrade click
        // handling in Update if it was left true when the scene was last exited.
        UpgradeGui_page.popupshowing = false;

        // Stored as an int but kept as a float.
        TotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

        showedtimes++;

        print("restored 4 car test..............");

        mee = this;
        CamRef1 = CamRef;
        ShowTitle_mc = false;

        ParticleEffectt.SetActive(false);
        // Sizes are derived from the screen. At a width of 1080 the title is 900 wide, and the
        // height is 1080/7 with integer division, which gives 154.
        OptionsTitle.pixelInset = new Rect(0, 0, Screen.width / 1.2f, (Screen.width / 7));
        OptionsFooter.pixelInset = new Rect(0, 0, Screen.width * 1.2f, Screen.height / 7);
        OptionsBoxx.pixelInset = new Rect(0, Screen.height / 200, Screen.width / 2.3f, Screen.height / 1.4f);
        TapToCont.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.height / 9);
        TapToCont.enabled = false;
        print(-Screen.height / 1000);
        // All panels start hidden with their GUI scripts disabled, so only the title is live until
        // a coroutine turns a panel on.
        GamemodeHolder.SetActive(false);
        OptionsHolder.SetActive(false);
        GetComponent<OptionGui_page>().enabled = false;
        // The staggered delays (1, 1.1 and 1.2 s) make the title pieces arrive one after another.
        iTween.MoveTo(citycar.gameObject, iTween.Hash("y", 8.35f, "time", 0.3, "islocal", true, "delay", 1, "easetype", iTween.EaseType.spring));
        iTween.FadeFrom(Racing.gameObject, iTween.Hash("a", 0, "time", 0.7, "islocal", true, "delay", 1.1, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(ThreeD.gameObject, iTween.Hash("x", -524.4425f, "time", 0.2, "islocal", true, "delay", 1.2, "easetype", iTween.EaseType.spring));
        UpgradeHolder.SetActive(false);
        GetComponent<UpgradeGui_page>().enabled = false;


        // A retry after a failure opens options. A failure with an upgrade request jumps straight
        // to upgrade at CamRef3. Anything else shows the title. Only the first branch clears
        // fromfail; in the second it stays true, so the upgrade back button later reloads NewMenu.
        if (TryagainGui_page.fromfail && !TryagainGui_page.showupgradefromtry)
        {
            print("cc arj");
            StartCoroutine("ShowOptions");  
            TryagainGui_page.fromfail = false;
        }
        else if (TryagainGui_page.fromfail && TryagainGui_page.showupgradefromtry)
        {
            print("try Check...............");  
            SpeedPos = 2;
            SpeedRot = 0.8f;
            CamRef = CamRef3;
            OptionsHolder.SetActive(false);
            GamemodeHolder.SetActive(false);
            GetComponent<OptionGui_page>().enabled = false;
            StartCoroutine("ShowUpgrade");
        }
        else
            StartCoroutine("ShowTitle");

       // CARS
        if (PlayerPrefs.GetString(gameEnum.car0) == "true")
            carPaint.IsVehiclesBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.car1) == "true")
            carPaint.IsVehiclesBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.car2) == "true")
            carPaint.IsVehiclesBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.car3) == "true")
            carPaint.IsVehiclesBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.car4) == "true")
            carPaint.IsVehiclesBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.car5) == "true")
            carPaint.IsVehiclesBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.car6) == "true")
            carPaint.IsVehiclesBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.car7) == "true")
            carPaint.IsVehiclesBuyed[7] = 1;
        if (PlayerPrefs.GetString(gameEnum.car8) == "true")
            carPaint.IsVehiclesBuyed[8] = 1;
        if (PlayerPrefs.GetString(gameEnum.car9) == "true")
            carPaint.IsVehiclesBuyed[9] = 1;
        if (PlayerPrefs.GetString(gameEnum.car10) == "true")
            carPaint.IsVehiclesBuyed[10] = 1;
        if (PlayerPrefs.GetString(gameEnum.car11) == "true")
            carPaint.IsVehiclesBuyed[11] = 1;
        if (PlayerPrefs.GetString(gameEnum.car12) == "true")
            carPaint.IsVehiclesBuyed[12] = 1;
        if (PlayerPrefs.GetString(gameEnum.car13) == "true")
            carPaint.IsVehiclesBuyed[13] = 1;
        if (PlayerPrefs.GetString(gameEnum.car14) == "true")
            carPaint.IsVehiclesBuyed[14] = 1;
        if (PlayerPrefs.GetString(gameEnum.car15) == "true")
            carPaint.IsVehiclesBuyed[15] = 1;
//COLOURS
        if (PlayerPrefs.GetString(gameEnum.Paint0) == "true")
            carPaint.IsColorBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint1) == "true")
            carPaint.IsColorBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint2) == "true")
            carPaint.IsColorBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint3) == "true")
            carPaint.IsColorBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint4) == "true")
            carPaint.IsColorBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint5) == "true")
            carPaint.IsColorBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint6) == "true")
            carPaint.IsColorBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint7) == "true")
            carPaint.IsColorBuyed[7] = 1;
        if (PlayerPrefs.GetString(gameEnum.Paint8) == "true")
            carPaint.IsColorBuyed[8] = 1;

        //Rims
        if (PlayerPrefs.GetString(gameEnum.Rim0) == "true")
            carPaint.IsRimsBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim1) == "true")
            carPaint.IsRimsBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim2) == "true")
            carPaint.IsRimsBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim3) == "true")
            carPaint.IsRimsBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim4) == "true")
            carPaint.IsRimsBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim5) == "true")
            carPaint.IsRimsBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim6) == "true")
            carPaint.IsRimsBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim7) == "true")
            carPaint.IsRimsBuyed[7] = 1;
        if (PlayerPrefs.GetString(gameEnum.Rim8) == "true")
            carPaint.IsRimsBuyed[8] = 1;
        //Vinyls
        if (PlayerPrefs.GetString(gameEnum.Tatoo0) == "true")
            carPaint.IsVinylsBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo1) == "true")
            carPaint.IsVinylsBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo2) == "true")
            carPaint.IsVinylsBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo3) == "true")
            carPaint.IsVinylsBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo4) == "true")
            carPaint.IsVinylsBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo5) == "true")
            carPaint.IsVinylsBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo6) == "true")
            carPaint.IsVinylsBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo7) == "true")
            carPaint.IsVinylsBuyed[7] = 1;
        if (PlayerPrefs.GetString(gameEnum.Tatoo8) == "true")
            carPaint.IsVinylsBuyed[8] = 1;
        
        print(PlayerPrefs.GetString(gameEnum.car0) + " : enums bb  5 : " + PlayerPrefs.GetString(gameEnum.car1));



        // Puts the more-games camera in slot 0 once the entry coroutine has started.
        moveMoregameCAM(0);

        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
        print("menu page");
    }

    void calladd()
    {
    }
    /// <summary>
    /// After 2 s, the particles and the tap prompt appear unless fromfail is true and fromIngame is
    /// false. fromIngame is then cleared and title taps are armed.
    /// </summary>
    IEnumerator ShowTitle()
    {

        yield return new WaitForSeconds(2.0f);
       
        if (TryagainGui_page.fromfail == false && camfollow.fromIngame == false)
        {
            ParticleEffectt.SetActive(true);
            TapToCont.enabled = true;
        }

        if (camfollow.fromIngame == true)
        {
            ParticleEffectt.SetActive(true);
            TapToCont.enabled = true;
        }
        camfollow.fromIngame = false;
        ShowTitle_mc = true;
        Hording_go = GameObject.Find("hording");
        
    }

    /// <summary>
    /// The panel appears after 0.5 s, while the more-games camera waits 2.5 s before moving to slot
    /// 1.
    /// </summary>
    IEnumerator ShowOptions()
    {
        moveMoregameCAM(1, 2.5f);
        yield return new WaitForSeconds(0.5f);
        print("show optionnssss ");
        OptionsHolder.SetActive(true);
        GetComponent<OptionGui_page>().enabled = true;
    }
        
    /// <summary>
    /// Waits 1.5 s, by which time the camera has been easing toward CamRef3. If an UpgradeGui_page
    /// instance is registered, it resets the boards to the paint tab.
    /// </summary>
    IEnumerator ShowUpgrade()
    {
        yield return new WaitForSeconds(1.5f);
        UpgradeHolder.SetActive(true);
        print("upgrade now"+UpgradeHolder);
        GetComponent<UpgradeGui_page>().enabled = true;
        if (UpgradeGui_page.mee)
        {
            UpgradeGui_page.mee.UpgradePaintBoard.enabled = true;
            UpgradeGui_page.mee.UpgradeRimBoard.enabled = false;
            UpgradeGui_page.mee.UpgradeVinylBoard.enabled = false;
        }
    }
 
    /// <summary>
    /// The game-mode panel reuses OptionGui_page as its GUI script.
    /// </summary>
    IEnumerator ShowGamemode()
    {
        yield return new WaitForSeconds(1.0f);
        print("show gamemode ");
        GamemodeHolder.SetActive(true);
        print("show gamemode "); 
        GetComponent<OptionGui_page>().enabled = true;
    }
	
    void Update()
    {
        // Exponential smoothing toward the current target, so changing CamRef or the speeds
        // redirects the camera smoothly.
        transform.position = Vector3.Lerp(transform.position, CamRef.position, Time.deltaTime * SpeedPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, (CamRef.rotation), Time.deltaTime * SpeedRot);
       
        // A 3D object named TaptoContinue is handled independently of ShowTitle_mc, so it can
        // trigger options before the title delay ends.
        if (Input.GetMouseButtonDown(0))
        {
            
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "TaptoContinue")
                {
                    SpeedPos = 1;
                    SpeedRot = 2;
                    TapToCont.enabled = false;
                    print("dd");
                    StartCoroutine("ShowOptions");
                }
            }
        }

        // The checks below run one after another within the same click. Continuing from game mode
        // deactivates GamemodeHolder, so the back check that follows is skipped. Because
        // ShowUpgrade is delayed, UpgradeHolder is still inactive during that frame.
        if (Input.GetMouseButtonDown(0))
        {
            // The title tap counts only when no panel holder is active.
            if (ShowTitle_mc && !GamemodeHolder.activeInHierarchy && !OptionsHolder.activeInHierarchy && !UpgradeHolder.activeInHierarchy)
            {
                if (TapToCont.GetScreenRect().Contains(Input.mousePosition))
                {

                    SpeedPos = 1;
                    SpeedRot = 2;
                    TapToCont.enabled = false;
                    ThreeD.SetActive(false);
                    Racing.SetActive(false);
                    citycar.SetActive(false);
                    print("aa");
                    StartCoroutine("ShowOptions");
                }
            }


            // Game-mode continue: shows a level-selection ad, then turns toward CamRef3 and opens
            // upgrade.
            if (GamemodeHolder.activeInHierarchy)
            {
                if (OptionGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition))
                {
                    PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_SELECTION);
                    Invoke("calladd", 2.7f);
                    print("continue....." + "click " + OptionGui_page.mee.ContinueGui.enabled);
                    SpeedPos = 2;
                    SpeedRot = 0.8f;
                    CamRef = CamRef3;
                    OptionsHolder.SetActive(false);
                    GamemodeHolder.SetActive(false);
    
                    GetComponent<OptionGui_page>().enabled = false;
                    StartCoroutine("ShowUpgrade");
                }
            }
            if (GamemodeHolder.activeInHierarchy)
            {
                // The options panel is activated immediately, and ShowOptions also activates it
                // again after 0.5 s and moves the more-games camera. OptionGui_page's Start is
                // called directly to reinitialise it. CamRef is left unchanged.
                if (OptionGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
                {
                    SpeedPos = 2;
                    SpeedRot = 0.8f;
                    UpgradeHolder.SetActive(false);
                    GetComponent<UpgradeGui_page>().enabled = false;
                    OptionsHolder.SetActive(true);
                    GamemodeHolder.SetActive(false);

                    GetComponent<OptionGui_page>().enabled = true;
                    print("bbddd"); 
                    StartCoroutine("ShowOptions");
                    OptionGui_page.mee.Start();
                }
            }
            // While an upgrade popup is showing, neither the continue nor the back button reacts.
            if (!UpgradeGui_page.popupshowing && UpgradeHolder.activeInHierarchy)
            {
                // Unlike back, continue also requires ContinueGui to be enabled.
                if (UpgradeGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition) && UpgradeGui_page.mee.ContinueGui.enabled == true)
                {
					// The loading scene reads these statics to decide which level to load. The
					// lines after LoadLevel still run within this call.
					Loading.loadNow = false;
					Loading.levelName="MainGame";
    				Application.LoadLevel("loading");
                    UpgradeHolder.SetActive(false);
                    GetComponent<UpgradeGui_page>().enabled = false;
                    
                    print("car to drive "+carPaint.carNumm+ " color : "+ carPaint.CarColor[carPaint.carNumm] +" rims :"+carPaint.VehicleRims[carPaint.carNumm]+
                            " ::aa");
                    
                }
            }
            if (!UpgradeGui_page.popupshowing && UpgradeHolder.activeInHierarchy)
            {
                if (UpgradeGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
                {
                    // When the upgrade panel was reached from a failure, back reloads the NewMenu
                    // scene and clears both retry flags. Otherwise it turns to CamRef6 and opens
                    // game mode after 1 s.
                    if (TryagainGui_page.fromfail)
                    {
                        Application.LoadLevel("NewMenu");
                        TryagainGui_page.fromfail = false;
                        TryagainGui_page.showupgradefromtry = false;
                    }
                    else
                    {
                    
                        SpeedPos = 2;
                        SpeedRot = 0.8f;
                        CamRef = CamRef6;
                        print("...................");
                        UpgradeHolder.SetActive(false);
                        GetComponent<UpgradeGui_page>().enabled = false;
                        print("bb");
                        StartCoroutine("ShowGamemode");
                    }
                }
            }
        }
    }
}
