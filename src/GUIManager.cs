/*
 * Drives the menus, car garage, level selection and in-race HUD of one Unity scene, using the
 * shared GameManager state as the switch: button handlers and the Escape key set that state, and
 * Update shows the one panel that matches it each frame. Progress lives in PlayerPrefs. Start
 * reads which levels and cars are unlocked, the chosen level and car, and a restart flag, while
 * the purchase, level-complete and restart handlers write them back. Starting a race goes through
 * StartLevel, which shows a loading overlay and calls StartLevel1 five seconds later to build the
 * level; after that, Update counts down the start timer and the race clock. Several delayed steps
 * rely on Invoke, which runs on scaled time, so handlers such as OnRestart, OnMenu and contin set
 * Time.timeScale to 1 before scheduling. Pausing, game over and level complete freeze the game by
 * setting it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Number of the car shown in the garage, from 1 to 5. The car arrays and car panels are
    /// indexed with it minus one, so it must stay in that range or those lookups go out of bounds.
    /// Next and Previous keep it there, and Start restores it from PlayerPrefs.
    /// </summary>
    public int JeepButtonCounter = 1;
    public int LevelButtonCounter = 1;



    /// <summary>
    /// Set in Awake to the component that woke last, so with more than one GUIManager in the scene
    /// the getter returns that one. Other scripts reach the GUI through Instance.
    /// </summary>
    private static GUIManager instance;

    public static GUIManager Instance
    {
        get { return instance; }
    }

    #region Unity Functions

    /// <summary>
    /// Resets the camera index on the shared Changecam singleton and registers this instance. Awake
    /// runs before Start, so Instance is set by the time Start and the button handlers run.
    /// </summary>
    void Awake()
    {
        Changecam.Instance.camIndex = 0;
        instance = this;
    }
    /// <summary>
    /// Current level number, 1 to 15. StartLevel1 uses it to pick the skybox, the time limit and
    /// the level object at index levels minus one. Start saves its value under the key level before
    /// the restart check can change it.
    /// </summary>
    public int levels = 1;
    /// <summary>
    /// Skyboxes assigned by StartLevel1: water for levels 1 to 5, flame for 6 to 10, mountain for
    /// 11 to 15.
    /// </summary>
    public Material water;
    public Material flame;
    public Material mountain;

    /// <summary>
    /// Panels that Update switches between. Each one is tied to one GameManager state, and only the
    /// panel matching the current state is left active.
    /// </summary>
    public GameObject mainMenuObj;
    public GameObject gameHUDObj;
    public GameObject levelsObj;
    public GameObject pauseObj;
    public GameObject gameOverObj;
    public GameObject levelCompleteObj;
    public GameObject howToPlayObj;
    public GameObject quitObj;

    /// <summary>
    /// Chooses the opening panel, resets per-race values, restores a restart and applies saved
    /// unlocks. islevelselection is static, so it keeps its value across the scene reload that
    /// follows a completed level. That sends the player straight to the level panel instead of the
    /// car menu.
    /// </summary>
    private void Start()
    {
        
        
        

        if (islevelselection)
        {
            levelpannel.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.LEVELS;

            jeepmenu.SetActive(false);
        }
        else
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;

            gameHUDObj.SetActive(false);

            levelpannel.SetActive(false);

            jeepmenu.SetActive(true);
        }


        if (PlayerPrefs.GetInt("removeads", 0) == 1)
        {
        }
        if (PlayerPrefs.GetInt("LevelsCompleted", 0) >= 20)
        {
        }
        AdsManager.Instance.ShowSmartBannerAtBottom();
        // Clears the race score held in the static StaticClass and unfreezes time. A previous
        // scene may have been left with timeScale at 0 by a pause, game over or level complete.
        StaticClass.score = 0;
        Time.timeScale = 1;

        PlayerPrefs.SetInt("level", levels); 

        // For restart, this code help to remeber selected level and celected car when tab restart and when this scene start(auto)  
        if (PlayerPrefs.GetInt("onrestart1", 0) == 1)
        {
            Debug.Log("Levelselected" + PlayerPrefs.GetInt("Selectedlevels"));
            levels = PlayerPrefs.GetInt("Selectedlevels");
            JeepButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
            grageCarsArray[JeepButtonCounter - 1].SetActive(true);
            StartLevel();
            // Clearing the flag makes the next load of the scene behave normally instead of
            // starting another race.
            PlayerPrefs.SetInt("onrestart1", 0);
        }
        // LevelLOcked holds the highest open level and defaults to 1. Every level whose number is
        // at or below it has its lock overlay hidden. Example: a stored 4 hides the locks of
        // levels 2, 3 and 4.
        if(PlayerPrefs.GetInt("LevelLOcked", 1) >= 2)
        {
            level2lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 3)
        {
            level3lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 4)
        {
            level4lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 5)
        {
            level5lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 6)
        {
            level6lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 7)
        {
            level7lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 8)
        {
            level8lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 9)
        {
            level9lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 10)
        {
            level10lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 11)
        {
            level11lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 12)
        {
            level12lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 13)
        {
            level13lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 14)
        {
            level14lock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLOcked", 1) >= 15)
        {
            level15lock.SetActive(false);
        }
        


        // For Jeep LOck

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 2)
        {
            // LockLevel holds the highest bought car and defaults to 1. For each car up to it, the
            // price overlay is hidden and its playlock entry, at index car number minus two, is
            // shown. Example: a stored 3 does this for cars 2 and 3.
            lock2.SetActive(false);
            playlock[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 3)
        {

            playlock[1].SetActive(true);
            lock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 4)
        {
            playlock[2].SetActive(true);
            lock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 5)
        {
            playlock[3].SetActive(true);
            lock5.SetActive(false);
        }
       

        // this code help to show your car 
        if (PlayerPrefs.HasKey("SelectedPlayerCar"))
        {
            // Shows the last saved car, or car 1 when none has been saved. Next and Previous only
            // show a neighbouring car and Update hides the one left behind, so the starting car
            // has to be shown here.
            JeepButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
            grageCarsArray[JeepButtonCounter - 1].SetActive(true);
        }
        else
        {
            JeepButtonCounter = 1;
            grageCarsArray[JeepButtonCounter - 1].SetActive(true);
        }
        isNotDisableFunction = false;



        // Refreshes the money labels one second later through delayfcu. This Invoke runs on scaled
        // time, which was set to 1 above.
        Invoke("delayfcu",1f);

    }
    /// <summary>
    /// Goes back from the level panel to the car menu without changing the GameManager state, and
    /// swaps the native ad for banners.
    /// </summary>
    public void levebackToselection()
    {
        levelpannel.SetActive(false);
        jeepmenu.SetActive(true);
        AdsManager.Instance.ShowAppLovinStartapp();
        AdsManager.Instance.DestroyNativeSmallBottomRight();
        AdsManager.Instance.ShowBannerAtBottom();

    }
    /// <summary>
    /// Button handler that closes the no-internet notice.
    /// </summary>
    public void oknetwoking()
    {
        internetnotworking.SetActive(false);
    }
    /// <summary>
    /// Leaves the car menu for the main menu. Update then shows mainMenuObj because the state is
    /// MENU and that panel is hidden.
    /// </summary>
    public void selectionbacktomenue()
    {
        jeepmenu.SetActive(false);
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShownativeaddsmallTopLeft();
        AdsManager.Instance.ShownativeaddLargeTopRight();
    }
    /// <summary>
    /// Buys car 2 for 4000 from the saved money total. This check is inclusive, so exactly 4000 is
    /// enough, whereas jeep3lock to jeep5lock need strictly more than their price. On success the
    /// new total and a LockLevel of 2 are saved, so Start keeps the car unlocked on later loads;
    /// otherwise the not-enough-points notice opens. Example: a total of 4500 becomes 500.
    /// </summary>
    public void jeep2lock()
    {
        if (ScoreManager.Instance.totalscore >= 4000)
        {
            lock2.SetActive(false);
            playlock[0].SetActive(true);
            ScoreManager.Instance.totalscore -= 4000;
            PlayerPrefs.SetInt("totalscore", ScoreManager.Instance.totalscore);
            PlayerPrefs.SetInt("LockLevel", 2);
        }
        else
        {
            notenoughpoints.SetActive(true);
        }
    }
    /// <summary>
    /// Buys car 3 for 5000 when the total exceeds it; a total of exactly 5000 shows the notice
    /// instead. LockLevel is written as 3, the bought car's number. Example: 5200 becomes 200.
    /// </summary>
    public void jeep3lock()
    {
        if (ScoreManager.Instance.totalscore > 5000)
        {
            playlock[1].SetActive(true);
            lock3.SetActive(false);
            ScoreManager.Instance.totalscore -= 5000;
            PlayerPrefs.SetInt("totalscore", ScoreManager.Instance.totalscore);
            PlayerPrefs.SetInt("LockLevel", 3);
        }
        else
        {
            notenoughpoints.SetActive(true);
        }
    }
    /// <summary>
    /// Buys car 4 for 6000 when the total exceeds it, and writes LockLevel 4. Example: 6500 becomes
    /// 500.
    /// </summary>
    public void jeep4lock()
    {
        if (ScoreManager.Instance.totalscore > 6000)
        {
            playlock[2].SetActive(true);
            lock4.SetActive(false);
            ScoreManager.Instance.totalscore -= 6000;
            PlayerPrefs.SetInt("totalscore", ScoreManager.Instance.totalscore);
            PlayerPrefs.SetInt("LockLevel", 4);
        }
        else
        {
            notenoughpoints.SetActive(true);
        }
    }
    /// <summary>
    /// Buys car 5 for 7000 when the total exceeds it, and writes LockLevel 5. Example: 7100 becomes
    /// 100.
    /// </summary>
    public void jeep5lock()
    {
        if (ScoreManager.Instance.totalscore > 7000)
        {
            playlock[3].SetActive(true);
            lock5.SetActive(false);
            ScoreManager.Instance.totalscore -= 7000;
            PlayerPrefs.SetInt("totalscore", ScoreManager.Instance.totalscore);
            PlayerPrefs.SetInt("LockLevel", 5);
        }
        else
        {
            notenoughpoints.SetActive(true);
        }
    }
    /// <summary>
    /// Closes the notice opened by a failed purchase.
    /// </summary>
    public void ok()
    {
        notenoughpoints.SetActive(false);
    }
    /// <summary>
    /// The five garage cars, at index car number minus one. Start shows one, Next and Previous show
    /// a neighbour, Update hides the one left behind, and StartLevel1 hides all five.
    /// </summary>
    public GameObject[] grageCarsArray;
    public GameObject[] levelsArray;
    /// <summary>
    /// Level objects, at index level number minus one. NextLevelplay reaches index 15, so the array
    /// needs at least 16 entries there.
    /// </summary>
    public GameObject[] levelsArrayo;
    public GameObject[] targetArray;
    /// <summary>
    /// Five car highlights. Update and OnRestarttime turn on only the one at index
    /// JeepButtonCounter minus one.
    /// </summary>
    public GameObject[] selection;
    public GameObject[] camsel;
    /// <summary>
    /// Four entries for cars 2 to 5, at index car number minus two, each shown once that car is
    /// bought.
    /// </summary>
    public GameObject[] playlock;
    /// <summary>
    /// Six entries. Update shows the one at index JeepButtonCounter minus one and hides the rest,
    /// so it never turns on the sixth.
    /// </summary>
    public GameObject[] playselection;
    public GameObject[] playbuttontest;
    /// <summary>
    /// Direction of the last car browse: true after Next and false after Previous. Update uses it
    /// each frame to know which neighbouring car to hide.
    /// </summary>
    public bool isNext;
    public bool isNextlevel;
    public bool isNotDisableFunction = false;


    public GameObject nextButton;
    public GameObject previousButton;
    /// <summary>
    /// Level grid and car menu. The handlers show and hide these directly rather than through the
    /// GameManager state.
    /// </summary>
    public GameObject levelpannel;
    public GameObject jeepmenu;
    public GameObject mainmenuecam;
    public GameObject RcciCanvas;


    /// <summary>
    /// Lock overlays for levels 2 to 15, hidden in Start according to LevelLOcked.
    /// </summary>
    public GameObject level2lock;
    public GameObject level3lock;
    public GameObject level4lock;
    public GameObject level5lock;
    public GameObject level6lock;
    public GameObject level7lock;
    public GameObject level8lock;
    public GameObject level9lock;
    public GameObject level10lock;
    public GameObject level11lock;
    public GameObject level12lock;
    public GameObject level13lock;
    public GameObject level14lock;
    public GameObject level15lock;



    public Text levelnum;


    /// <summary>
    /// Price overlays for cars 2 to 5, hidden when the car is bought or when LockLevel already
    /// covers it.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;


    public GameObject Player;
    public Transform playerCar;

    public GameObject notenoughpoints;

    public Text timer;
    /// <summary>
    /// Seconds left in the race. StartLevel1 sets it per level and Update counts it down while the
    /// state is GAME; reaching 0 or less triggers Gameover.
    /// </summary>
    public float time;
    /// <summary>
    /// Start countdown in seconds. Update lowers it only in the GAME state and shows it as two
    /// digits, then GO below 1, then nothing below 0.
    /// </summary>
    public float Starttime = 3;
    /// <summary>
    /// Loading overlay, shown while a delayed step such as StartLevel1, cint or OnMenuiop is
    /// waiting.
    /// </summary>
    public GameObject isloading;
    /// <summary>
    /// Counts level completions. levelcomplwtwspeebss raises it at most once per scene load because
    /// of the iscomplete guard.
    /// </summary>
    public int levelss;





    [SerializeField] private InappPurchases Inapp;


    public GameObject internetnotworking;


    /// <summary>
    /// Static, so it survives scene reloads. It is set after a level is completed and cleared by
    /// OnMenuiop, and it makes Start open either the level panel or the car menu.
    /// </summary>
    public static bool islevelselection;
    public Text youLose;

    #endregion

    public GameObject screendamage;

    public GameObject AnimSetBost;
    public Animator anim;
    public GameObject pannell;
    public static Vector3 carpo;
    public RCC_CarControllerV3 carset;

    /// <summary>
    /// Race cameras. The first three are turned off when the completion cameras take over.
    /// </summary>
    public GameObject[] allcames;

    public GameObject camcomplete;
    public GameObject camcomplete2;
    public GameObject camcomplete3;
    public GameObject camcomplete4;
    public GameObject camcomplete5;
    /// <summary>
    /// Guard that lets levelcomplwtwspeebss count a completion and freeze time only once per scene
    /// load.
    /// </summary>
    public bool iscomplete = true;

    public bool iscompletetest;


    public GameObject GamePlayObjects;
    public Text starttime;

    /// <summary>
    /// Two opponent cars. StartLevel11 shows them three seconds into a race, and they are hidden
    /// while continuing after a game over.
    /// </summary>
    public GameObject[] opponentcars;

    public bool isstarttime = false;

    /// <summary>
    /// Static flag set by the rewarded-video buttons and kept across scene loads.
    /// </summary>
    public static bool isadmrevideo;
    /// <summary>
    /// Guard so that Gameover shows its ads and freezes time only once. cint sets it back after a
    /// continue.
    /// </summary>
    public bool isgameover = true;

    public GameObject continuebuttonon;

    public Text levelcomtext;
    public bool isscoreadd;
    /// <summary>
    /// Two pages of the level grid. Update shows the first while levels is 8 or less and the second
    /// otherwise.
    /// </summary>
    public GameObject level1to8;
    public GameObject level9t015;


    /// <summary>
    /// Runs every frame and does all the screen syncing: level page, start countdown, race clock,
    /// money labels, garage buttons and highlights, Escape handling, and finally the panel that
    /// matches the state. The order matters: the Escape block may change the state, and the panel
    /// block below reads the new state in the same frame.
    /// </summary>
    void Update()
    {

        if (levels <= 8)
        {

            level1to8.SetActive(true);
            level9t015.SetActive(false);

        }
        else
        {
            level9t015.SetActive(true);
            level1to8.SetActive(false);
        }
        // Example: Starttime 2.6 prints 03 with the format 00. A value from 0 up to 1 prints GO,
        // since that format has no digit placeholders. A negative value clears the text. At
        // exactly 1 no branch runs and the previous text stays.
        if (Starttime> 1)
        {
            starttime.text = "" +Starttime.ToString("00");
        }
        if (Starttime < 1)
        {
            starttime.text = "" +Starttime.ToString("GO");
        }
        if (Starttime < 0)
        {
            starttime.text = "";
        }

        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            Starttime -= Time.deltaTime;
        }
        
        



        // Both money labels are rewritten from ScoreManager's total every frame, so purchases and
        // level rewards show without a separate refresh.
        ScoreManager.Instance.totalslevel.text = ScoreManager.Instance.totalscore.ToString() + " $";
        ScoreManager.Instance.Bestscore1.text = ScoreManager.Instance.totalscore.ToString()+" $";



        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            pannell.SetActive(false);
            // The clock runs on Time.deltaTime, so it stops while timeScale is 0. GetTimeString
            // receives the whole seconds, truncated toward zero.
            time -= Time.deltaTime;
            timer.text = "" + ScoreManager.Instance.GetTimeString((int)time);



            // Gameover switches the state away from GAME, so this fires on one frame until a
            // continue puts the state back.
            if (time <= 0)
            {
                Gameover();
            }
        }
        else
        {
            pannell.SetActive(true);
        }



        // Next shows while a car comes after the current one and Previous while one comes before,
        // matching the 1 to 5 range the two handlers keep.
        if (JeepButtonCounter < 5)
        {
            nextButton.SetActive(true);
        }
        else
        {
            nextButton.SetActive(false);
        }
        if (JeepButtonCounter > 1)
        {
            previousButton.SetActive(true);
        }
        else
        {
            previousButton.SetActive(false);
        }

        // one time pressed  and again pressing previs and nest causing problem there to solve this code
        
        if (isNext)
        {
            // After Next the counter is already one higher, so the car left behind is at index
            // counter minus two. Example: Next at counter 2 shows index 2 and makes the counter 3,
            // then this hides index 1. The chosen car is saved every frame, so a reload restores
            // it.
            grageCarsArray[JeepButtonCounter - 2].SetActive(false);
            PlayerPrefs.SetInt("SelectedPlayerCar", JeepButtonCounter);
        }
        else
        {
            // After Previous, the car left behind is at index counter. Example: at counter 3,
            // Previous shows index 1 and makes the counter 2, then this hides index 2. At counter 5
            // the scene has just loaded with car 5, and no car comes after it.
            if (JeepButtonCounter < 5)
            {
                grageCarsArray[JeepButtonCounter].SetActive(false);
            }
            PlayerPrefs.SetInt("SelectedPlayerCar", JeepButtonCounter);
        }
        // player car in menu using that button
        if (JeepButtonCounter == 1)
        {
            // Each branch turns on the highlight and play entries at index counter minus one and
            // turns off the others. A counter outside 1 to 5 leaves them as they are.
            playselection[0].SetActive(true);
            playselection[1].SetActive(false);
            playselection[2].SetActive(false);
            playselection[3].SetActive(false);
            playselection[4].SetActive(false);
            playselection[5].SetActive(false);
            // player unlocked cars in select menu
            selection[0].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);

        }
        else if (JeepButtonCounter == 2)
        {

            selection[1].SetActive(true);
            selection[0].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);
            // player car in menu using that button
            playselection[0].SetActive(false);
            playselection[1].SetActive(true);
            playselection[2].SetActive(false);
            playselection[3].SetActive(false);
            playselection[4].SetActive(false);
            playselection[5].SetActive(false);
        }
        else if (JeepButtonCounter == 3)
        {
            selection[2].SetActive(true);
            selection[1].SetActive(false);
            selection[0].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);
            // player car in menu using that button
            playselection[0].SetActive(false);
            playselection[1].SetActive(false);
            playselection[2].SetActive(true);
            playselection[3].SetActive(false);
            playselection[4].SetActive(false);
            playselection[5].SetActive(false);

        }
        else if (JeepButtonCounter == 4)
        {
            selection[3].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[0].SetActive(false);
            selection[4].SetActive(false);
            // player car in menu using that button
            playselection[0].SetActive(false);
            playselection[1].SetActive(false);
            playselection[2].SetActive(false);
            playselection[3].SetActive(true);
            playselection[4].SetActive(false);
            playselection[5].SetActive(false);
        }
        else if (JeepButtonCounter == 5)
        {
            selection[4].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[0].SetActive(false);
            // player car in menu using that button
            playselection[0].SetActive(false);
            playselection[1].SetActive(false);
            playselection[2].SetActive(false);
            playselection[3].SetActive(false);
            playselection[4].SetActive(true);
            playselection[5].SetActive(false);
        }

        #region What Happend When Esc Button Pressed

        // Escape moves between states: MENU opens the quit prompt and QUIT returns to MENU, GAME
        // pauses and PAUSE resumes, and LEVELS or HOWTOPLAY go back to MENU. The else-if chain
        // makes one change per frame, so a state just set is not handled again by a later branch
        // in the same press.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
            AdsManager.Instance.ShowAppLovinStartapp();
            AdsManager.Instance.ShownativeaddsmallTopLeft();
            AdsManager.Instance.ShownativeaddLargeTopRight();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            // OnResume sets GAME again itself, and it also restores time and sound.
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
            OnResume();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            // OnPause sets PAUSE again and freezes time through an Invoke with no delay.
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            OnPause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LEVELS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }

        #endregion

        #region What Happend When User Comes Where By Clicking On Button

        // Each branch runs only while its panel is still hidden, so the panel swap and its ad call
        // happen once per state change instead of every frame.
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf)
        {
            Time.timeScale = 1;
            gameHUDObj.SetActive(true); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf)
        {
            AdsManager.Instance.ShowSmartBannerAtBottom();
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(true); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }

        else if (GameManager.Instance.mainstate == GameManager.MainStates.LEVELS && !levelsObj.activeSelf)
        {
            AdsManager.Instance.ShowSmartBannerAtBottom();
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(true); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE && !pauseObj.activeSelf)
        {
            AdsManager.Instance.ShowSmartBannerAtBottom();
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(true); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }

        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER && !gameOverObj.activeSelf)
        {
            AdsManager.Instance.ShowSmartBannerAtBottom();
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(true); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }

        else if (GameManager.Instance.mainstate == GameManager.MainStates.LEVELCOMPLETE && !levelCompleteObj.activeSelf)
        {
            
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(true);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf)
        {
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(true);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
        {
            gameHUDObj.SetActive(false); mainMenuObj.SetActive(false); levelsObj.SetActive(false); pauseObj.SetActive(false); gameOverObj.SetActive(false); levelCompleteObj.SetActive(false);
            howToPlayObj.SetActive(false);
            quitObj.SetActive(true);
            // The full-screen ad on the quit prompt is skipped once removeads is 1.
            if (PlayerPrefs.GetInt("removeads", 0) == 0)
            {
                AdsManager.Instance.ShowStartappSplash();
            }                  

        }


        #endregion

    }
    #region REWARDED VIDEOS
    /// <summary>
    /// Both rewarded-video handlers only set the static isadmrevideo flag.
    /// </summary>
    public void REwardedvideo()
    {
        isadmrevideo = true;
    }

    public void Rewardedvideopp()
    {
        isadmrevideo = true;
    }


    #endregion

    #region CAR SELECTION
    /// <summary>
    /// Shows the next garage car and raises the counter. The car that was shown stays active until
    /// Update hides it. Example: at counter 2 this activates index 2, which is car 3, and the
    /// counter becomes 3. At 5 nothing happens.
    /// </summary>
    public void Next()
    {
        if (JeepButtonCounter < 5)
        {
            switch (JeepButtonCounter)
            {
                case 1:
                    grageCarsArray[JeepButtonCounter].SetActive(true);
                    isNext = true;
                    JeepButtonCounter++;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    grageCarsArray[JeepButtonCounter].SetActive(true);
                    isNext = true;
                    isNotDisableFunction = false;
                    JeepButtonCounter++;
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the previous garage car, at index counter minus two, lowers the counter and marks the
    /// browse as backward for Update. At counter 1 nothing happens.
    /// </summary>
    public void Previous()
    {
        if (JeepButtonCounter > 1)
        {
            switch (JeepButtonCounter)
            {
                case 1:
                    grageCarsArray[JeepButtonCounter - 2].SetActive(true);
                    isNext = false;
                    JeepButtonCounter--;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    grageCarsArray[JeepButtonCounter - 2].SetActive(true);
                    isNext = false;
                    isNotDisableFunction = false;
                    JeepButtonCounter--;
                    break;
            }
        }
    }
    #endregion



    /// <summary>
    /// Called by Invoke three seconds after StartLevel1, matching the default Starttime of 3. It
    /// turns on the gameplay objects and both opponent cars.
    /// </summary>
    public void StartLevel11()
    {  GamePlayObjects.SetActive(true);
        opponentcars[0].SetActive(true);
        opponentcars[1].SetActive(true);
    }   

    /// <summary>
    /// Builds the chosen level; StartLevel calls it five seconds after showing the loading overlay.
    /// It enables the car controller on the object tagged Player, so such an object with that
    /// component must be active, plays the start sound and schedules StartLevel11. It then sets the
    /// skybox, time limit and level object, hides the menu camera and garage cars, saves the level
    /// and car, and sets GAME.
    /// </summary>
    public void StartLevel1()
    {

        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().enabled = true;
        Starttime += Time.deltaTime;
        SoundManager.Instance.s1[2].Play();
        Invoke("StartLevel11", 3);
        // Time limits: 300 seconds for levels 1, 2, 6 and 9, 200 for level 3, and 250 for the
        // rest. A levels value outside 1 to 15 matches no branch and leaves time and skybox
        // unchanged.
        if (levels == 1)
        {
            time = 300;
            RenderSettings.skybox = water;

            levelsArrayo[0].SetActive(true);
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 2)
        {
            RenderSettings.skybox = water;

            levelsArrayo[1].SetActive(true);
            time = 300;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }

        else if (levels == 3)
        {
            RenderSettings.skybox = water;

            levelsArrayo[2].SetActive(true);
            time = 200;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 4)
        {
            RenderSettings.skybox = water;

            levelsArrayo[3].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 5)
        {
            RenderSettings.skybox = water;

            levelsArrayo[4].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 6)
        {
            RenderSettings.skybox = flame;

            levelsArrayo[5].SetActive(true);
            time = 300;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 7)
        {
            RenderSettings.skybox = flame;

            levelsArrayo[6].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 8)
        {
            RenderSettings.skybox = flame;

            levelsArrayo[7].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 9)
        {
            RenderSettings.skybox = flame;
            levelsArrayo[8].SetActive(true);
            time = 300;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 10)
        {
            RenderSettings.skybox = flame;
            levelsArrayo[9].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 11)
        {
            RenderSettings.skybox = mountain;
            levelsArrayo[10].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 12)
        {
            RenderSettings.skybox = mountain;
            levelsArrayo[11].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 13)
        {
            RenderSettings.skybox = mountain;
            levelsArrayo[12].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 14)
        {
            RenderSettings.skybox = mountain;
            levelsArrayo[13].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }
        else if (levels == 15)
        {
            RenderSettings.skybox = mountain;
            levelsArrayo[14].SetActive(true);
            time = 250;
            AdsManager.Instance.ShowSmartBannerAtBottom();
            AdsManager.Instance.DestroyNativeSmallTopLeft();
            AdsManager.Instance.DestroyNativeLargeTopRight();
        }

        mainmenuecam.SetActive(false);

        // All five garage cars are hidden once the race begins, so grageCarsArray needs at least
        // five entries.
        grageCarsArray[0].SetActive(false);
        grageCarsArray[1].SetActive(false);
        grageCarsArray[2].SetActive(false);
        grageCarsArray[3].SetActive(false);
        grageCarsArray[4].SetActive(false);      
        // Saved so that OnRestarttime and Start can put the same level and car back after a
        // reload.
        PlayerPrefs.SetInt("Selectedlevels", levels);
        PlayerPrefs.SetInt("SelectedPlayerCar", JeepButtonCounter);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        isloading.SetActive(false);
    }
    /// <summary>
    /// Entry point for every race start, from the level buttons and from Start after a restart. It
    /// shows the loading overlay and builds the level five seconds later on scaled time.
    /// </summary>
    public void StartLevel()
    {       
        isloading.SetActive(true);
        Invoke("StartLevel1", 5);
    }
    #region LEVELS





    /// <summary>
    /// Opens the level grid from the car menu, swapping the banner for a small native ad.
    /// </summary>
    public void levelpannels()
    {
        levelpannel.SetActive(true);
        jeepmenu.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShownativeaddsmallBottomRight();

    }
    /// <summary>
    /// The level buttons all follow one pattern: an interstitial unless removeads is 1, then the
    /// level number and its object, then StartLevel. The time of 50 set here is replaced when
    /// StartLevel1 assigns 300 for level 1.
    /// </summary>
    public void level1()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levels = 1;
        levelsArrayo[0].SetActive(true);
        time = 50;
        StartLevel();
    }
    public GameObject lock1;


    /// <summary>
    /// Besides the usual steps, stores the Player-tagged object and its transform in Player and
    /// playerCar. It needs an active object with that tag at this point, since the transform is
    /// read from what the search returns.
    /// </summary>
    public void level2()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }

        levelsArrayo[1].SetActive(true);

        levels = 2;
        StartLevel();

        Player = GameObject.FindGameObjectWithTag("Player");

        playerCar = Player.transform;
    }

    public void level3()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }

        levels = 3;
        levelsArrayo[2].SetActive(true);
        StartLevel();
    }

    public void level4()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[3].SetActive(true);

        levels = 4;
        StartLevel();
    }

    public void level5()
    {

        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
       

        levelsArrayo[4].SetActive(true);
        levels = 5;
        StartLevel();
    }



    public void level6()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[5].SetActive(true);
        levels = 6;
        StartLevel();
    }

    public void level7()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[6].SetActive(true);
        levels = 7;
        StartLevel();
    }

    public void level8()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[7].SetActive(true);
        levels = 8;
        StartLevel();
    }
    public void level9()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[8].SetActive(true);
        levels = 9;
        StartLevel();
    }
    public void level10()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[9].SetActive(true);
        levels = 10;
        StartLevel();
    }
    public void level11()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[10].SetActive(true);
        levels = 11;
        StartLevel();
    }
    public void level12()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[11].SetActive(true);
        levels = 12;
        StartLevel();
    }
    public void level13()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[12].SetActive(true);
        levels = 13;
        StartLevel();
    }
    public void level14()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[13].SetActive(true);
        levels = 14;
        StartLevel();
    }
    public void level15()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        levelsArrayo[14].SetActive(true);
        levels = 15;
        StartLevel();
    }


    #region ScoreAdds
    /// <summary>
    /// Adds 300 to the race score held in StaticClass. levelcomplwtwspeebss adds the same bonus
    /// again.
    /// </summary>
    public void Scoreads()
    {
        StaticClass.score = StaticClass.score + 300;
    }
    #endregion





    #region COMPLETE VIDEOS ACTIVATE
    /// <summary>
    /// First step of level completion. It marks the completion view, turns off the gameplay objects
    /// and the three race cameras, turns on the five completion cameras and sets the camera index
    /// to 5. After two seconds, levelcomplwtwspeebss finishes the level; that Invoke runs on scaled
    /// time, so it needs time to be running during those two seconds.
    /// </summary>
    public void levelcomplwtwspeeb()
    {
        iscompletetest = true;
        GamePlayObjects.SetActive(false);
        Changecam.Instance.camIndex = 5;
        allcames[0].SetActive(false);     
        allcames[1].SetActive(false);     
        allcames[2].SetActive(false);

        camcomplete.SetActive(true);
        camcomplete2.SetActive(true);
        camcomplete3.SetActive(true);
        camcomplete4.SetActive(true);
        camcomplete5.SetActive(true);    
        Invoke("levelcomplwtwspeebss",2);
        AdsManager.Instance.ShownativeaddsmallTopLeft();
        AdsManager.Instance.ShownativeaddLargeTopRight();
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowUnityAdmobApplovinStartapp();
        }
    }
    /// <summary>
    /// Second step of level completion. It stops the car and sound, counts the completion once,
    /// adds the 300 bonus and the race score to the saved total, updates the best score, saves,
    /// switches to LEVELCOMPLETE and opens the next level. Example: a race score of 450 becomes
    /// 750, a total of 2000 becomes 2750, and with a saved best of 600 the best becomes 750.
    /// </summary>
    public void levelcomplwtwspeebss()
    {

         iscompletetest = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().enabled = false;
        SoundManager.Instance.soundState = 0;
        

        // iscomplete stays false for the rest of the scene, so a repeated call does not count
        // again or re-freeze time. The bonus and scores below are outside the guard and are added
        // on each call.
        if (iscomplete)
        {
             
            levelss++;
            AdsManager.Instance.ShownativeaddsmallTopLeft();
            
                iscomplete = false;
                // An Invoke with no delay freezes time through Ontimeinvoke; the code below still
                // runs in this call.
                Invoke("Ontimeinvoke", 0);
            }
        StaticClass.score = StaticClass.score + 300;
        ScoreManager.Instance.totalscore += (int)StaticClass.score;
        // The best score is read fresh from the PlayerPrefs key scorepref and compared with this
        // race's score.
        ScoreManager.Instance.score = PlayerPrefs.GetInt("scorepref");

        if (StaticClass.score > ScoreManager.Instance.score)
        {
            ScoreManager.Instance.Bestscore.text = ((int)StaticClass.score).ToString();
            PlayerPrefs.SetInt("scorepref", (int)StaticClass.score);
        }
        else
        {
            ScoreManager.Instance.Bestscore.text = ScoreManager.Instance.score.ToString();

        }
        PlayerPrefs.SetInt("totalscore", ScoreManager.Instance.totalscore);
        // Save writes PlayerPrefs to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
        GameManager.Instance.mainstate = GameManager.MainStates.LEVELCOMPLETE;
        


        // Completing level N stores N + 1 unless a higher level is already open, and Start reads it
        // on the next load to open that level.
        // Level 15 has no next level, so it reloads the scene instead.
        if (levels == 1)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 2));

        }
        else if (levels == 2)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 3));

        }
        else if (levels == 3)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 4));

        }
        else if (levels == 4)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 5));

        }
        else if (levels == 5)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 6));

        }
        else if (levels == 6)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 7));

        }
        else if (levels == 7)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 8));

        }
        else if (levels == 8)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 9));

        }
        else if (levels == 9)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 10));

        }
        else if (levels == 10)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 11));

        }
        else if (levels == 11)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 12));

        }
        else if (levels == 12)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 13));

        }
        else if (levels == 13)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 14));

        }
        else if (levels == 14)
        {
            PlayerPrefs.SetInt("LevelLOcked", Mathf.Max(PlayerPrefs.GetInt("LevelLOcked", 1), 15));

        }
        else if (levels == 15)
        {
            // The load completes on a later frame, so islevelselection below is still set before
            // the scene reloads, and Start then opens the level panel.
            Application.LoadLevel("GamePlay");

        }
        islevelselection = true;
    }
    /// <summary>
    /// Requests a reload of GamePlay, restarts time and sets LEVELS, then adjusts levelsArrayo in
    /// the current scene. For level 1, only index 1 stays on and the skybox becomes flame. For
    /// levels 2 to 15, the loop keeps index levels on, which is the object StartLevel1 uses for
    /// level levels plus one. Example: at level 4, index 4 stays on, the object of level 5. Both
    /// paths touch index 15.
    /// </summary>
    public void NextLevelplay()
    {





        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.ShownativeaddsmallBottomRight();



        Application.LoadLevel("GamePlay");
        GameManager.Instance.mainstate = GameManager.MainStates.LEVELS;
        Time.timeScale = 1;

        if (levels == 1)
        {
            RenderSettings.skybox = flame;
            levelsArrayo[0].SetActive(false);
            levelsArrayo[1].SetActive(true);
            levelsArrayo[2].SetActive(false);
            levelsArrayo[3].SetActive(false);
            levelsArrayo[4].SetActive(false);
            levelsArrayo[5].SetActive(false);
            levelsArrayo[6].SetActive(false);
            levelsArrayo[7].SetActive(false);
            levelsArrayo[8].SetActive(false);
            levelsArrayo[9].SetActive(false);
            levelsArrayo[10].SetActive(false);
            levelsArrayo[11].SetActive(false);
            levelsArrayo[12].SetActive(false);
            levelsArrayo[13].SetActive(false);
            levelsArrayo[14].SetActive(false);
            levelsArrayo[15].SetActive(false);
        }
        else if (levels >= 2 && levels <= 15)
        {
            // show only the next level's objects
            for (int i = 0; i <= 15; i++)
            {
                levelsArrayo[i].SetActive(i == levels);
            }
        }
    }
    #endregion

    /// <summary>
    /// Second step of a restart, run half a second after OnRestart. It saves the level and car
    /// along with the onrestart1 flag, which Start reads after the reload to start the same race
    /// again, and then requests the reload. The selection highlights are then set for the current
    /// car in this scene.
    /// </summary>
    public void OnRestarttime()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Selectedlevels", levels);
        PlayerPrefs.SetInt("SelectedPlayerCar", JeepButtonCounter);
        PlayerPrefs.SetInt("onrestart1", 1);

        Application.LoadLevel("GamePlay");


        if (JeepButtonCounter == 1)
        {
            selection[0].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);

        }
        else if (JeepButtonCounter == 2)
        {
            selection[1].SetActive(true);
            selection[0].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);

        }
        else if (JeepButtonCounter == 3)
        {
            selection[2].SetActive(true);
            selection[1].SetActive(false);
            selection[0].SetActive(false);
            selection[3].SetActive(false);
            selection[4].SetActive(false);

        }
        else if (JeepButtonCounter == 4)
        {
            selection[3].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[0].SetActive(false);
            selection[4].SetActive(false);

        }
        else if (JeepButtonCounter == 5)
        {
            selection[4].SetActive(true);
            selection[1].SetActive(false);
            selection[2].SetActive(false);
            selection[3].SetActive(false);
            selection[0].SetActive(false);

        }
    }
    /// <summary>
    /// Time must run again before the Invoke, because Invoke counts scaled time and a paused or
    /// finished game has timeScale 0. Without this, OnRestarttime would not fire.
    /// </summary>
    public void OnRestart()
    {
        Time.timeScale = 1;

        Invoke("OnRestarttime", 0.5f);
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.ShowSmartBannerAtBottom();
    }

    /// <summary>
    /// Goes from the level grid back to the car menu and sets LEVELS, so Escape then returns to
    /// MENU.
    /// </summary>
    public void OnPlay()
    {
        levelpannel.SetActive(false);
        jeepmenu.SetActive(true);

        GameManager.Instance.mainstate = GameManager.MainStates.LEVELS;
        AdsManager.Instance.ShowBannerAtBottom();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
    }

    #endregion

    #region HOW TO PLAY
    /// <summary>
    /// Sets HOWTOPLAY, which Update turns into the how-to-play panel; Escape returns to MENU.
    /// </summary>
    public void OnHowToPlay()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.ShowBannerAtBottom();
    }
    #endregion

    #region SHARE, RATE, QUIT, YES, NO
    #region SHARE
    public void OnSharepolice()
    {
    }
    #endregion

    #region RATE
    /// <summary>
    /// Opens a fixed store page through Application.OpenURL; Add11 and Add22 do the same for their
    /// pages.
    /// </summary>
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=com.example.developer");
    }
    public void Add11()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
    }
    public void Add22()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }

    #endregion

    #region QUIT
    public void OnQuit()
    {

    }
    #endregion

    #region YES
    /// <summary>
    /// Confirms the quit prompt. Application.Quit has no effect in the editor.
    /// </summary>
    public void Yes()
    {

        Application.Quit();
    }
    #endregion

    #region NO
    /// <summary>
    /// Cancels the quit prompt; Update shows the main menu again on the next frame.
    /// </summary>
    public void No()
    {
         GameManager.Instance.mainstate = GameManager.MainStates.MENU;

    }
    #endregion
    #endregion

    #region Game Pause Controller
    #region RESUME
    /// <summary>
    /// Undoes OnPause: restores time and sound, sets GAME and replaces the native ads with banners.
    /// Escape during PAUSE calls it after setting GAME itself.
    /// </summary>
    public void OnResume()
    {
         Time.timeScale = 1;
         GameManager.Instance.mainstate = GameManager.MainStates.GAME;
         SoundManager.Instance.soundState = 1;
         AdsManager.Instance.DestroyNativeLargeTopRight();
         AdsManager.Instance.DestroyNativeSmallTopLeft();
         AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowSmartBannerAtBottom();

    }
     #endregion

    #region Pause
    /// <summary>
    /// Mutes sound, sets PAUSE and shows the pause ads, then freezes time through Ontimeinvoke with
    /// no delay. The full-screen ad and the banner hiding are skipped once removeads is 1.
    /// </summary>
    public void OnPause()
    {
        SoundManager.Instance.soundState = 0;
         GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        AdsManager.Instance.ShownativeaddLargeTopRight();
        AdsManager.Instance.ShownativeaddsmallTopLeft();
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowUnityHeyzappAdmobApplovinStartapp();
            AdsManager.Instance.HideBanner();
        }
        Invoke("Ontimeinvoke", 0);

    }
    /// <summary>
    /// Shared freeze step used by pause, game over and level complete. It stops Update's countdown
    /// and clock, and any pending delayed Invoke, until something sets timeScale back to 1.
    /// </summary>
    public void Ontimeinvoke()
    {
        Time.timeScale = 0;

    }
    #endregion

    #region MENUIOP
    /// <summary>
    /// Final step of OnMenu. It clears islevelselection so the reloaded scene opens on the car
    /// menu, hides the race panels, restarts time and reloads GamePlay.
    /// </summary>
    public void OnMenuiop()
    {
        islevelselection = false;
        gameHUDObj.SetActive(false);
        gameOverObj.SetActive(false);
        levelCompleteObj.SetActive(false);
        pauseObj.SetActive(false);
        Time.timeScale = 1;
        isloading.SetActive(false);
        Application.LoadLevel("GamePlay");

    }
    #endregion
    #region MENU
    /// <summary>
    /// Returns to the menu from a race. It sets MENU, shows the menu camera, the native ads and the
    /// loading overlay, shows an interstitial unless removeads is 1, and reloads the scene through
    /// OnMenuiop four seconds later. timeScale is set to 1 first so that the delayed call can fire
    /// after a pause or game over.
    /// </summary>
    public void OnMenu()
    {
        
                Changecam.Instance.camIndex = 112;
                mainmenuecam.SetActive(true);
                gameHUDObj.SetActive(false);
                gameOverObj.SetActive(false);
                levelCompleteObj.SetActive(false);
                pauseObj.SetActive(false);
                GameManager.Instance.mainstate = GameManager.MainStates.MENU;
                Time.timeScale = 1;
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.ShownativeaddLargeTopRight();
                AdsManager.Instance.ShownativeaddsmallTopLeft();
                isloading.SetActive(true);

                if (PlayerPrefs.GetInt("removeads", 0) == 0)
                {
                    AdsManager.Instance.ShowInterstitial();
                }

                Invoke("OnMenuiop", 4);             
    }

    /// <summary>
    /// Called one second after Start to write the money labels; Update also rewrites both every
    /// frame.
    /// </summary>
    public void delayfcu()
    {
       
        ScoreManager.Instance.totalslevel.text = ScoreManager.Instance.totalscore.ToString() + " $";
        ScoreManager.Instance.Bestscore1.text = ScoreManager.Instance.totalscore.ToString();
    }
    #endregion
    #endregion

    #region GAME OVER CONTROLLER
    #region NEXT LEVEL
    #region continue
    /// <summary>
    /// Ends a continue five seconds after contin. It returns to GAME with the opponents and sound
    /// back on, hides the loading overlay, and resets isgameover so a later game over shows its ads
    /// again.
    /// </summary>
    public void cint()
    {

        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        isgameover = true;
        isloading.SetActive(false);
        opponentcars[0].SetActive(true);
        opponentcars[1].SetActive(true);
        SoundManager.Instance.soundState = 1;
        
    }
    /// <summary>
    /// Continue after a game over: hides the opponents, calls congame on Colliderrrrrover, shows
    /// the loading overlay and lets time run so cint can fire after five seconds. The race clock
    /// keeps its current value, so it resumes from there once the state is GAME.
    /// </summary>
    public void contin()
    {

        opponentcars[0].SetActive(false);
        opponentcars[1].SetActive(false);
        Colliderrrrrover.Instance.congame();
        isloading.SetActive(true);
        Time.timeScale = 1;
        Invoke("cint", 5);
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.ShowBannerAtTop();
        

    }
    #endregion
    #endregion

    #region RESTART    
    /// <summary>
    /// Called by Update when the clock runs out. It sets GAMEOVER and mutes sound on every call,
    /// but shows the ads and freezes time only while isgameover is true. It then clears isgameover
    /// until cint sets it again.
    /// </summary>
    public void Gameover()
    {
        SoundManager.Instance.soundState = 0;
        GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
        

        if (isgameover)
        {
            AdsManager.Instance.ShownativeaddsmallTopLeft();
            AdsManager.Instance.ShownativeaddLargeTopRight();
            if (PlayerPrefs.GetInt("removeads", 0) == 0)
            {

                   AdsManager.Instance.HideBanner();
                AdsManager.Instance.ShowHeyzappAdmobUnityApplovinStartapp();
            }

         
            
            isgameover = false;
            Invoke("Ontimeinvoke", 0);
        }
    }
    #endregion
    #endregion
}
