/*
 * Runs one flight level. Start freezes time and hides the panels, then unfreezes when the static
 * Levelsslection.LevelSelected holds 1 to 20, showing race aeroplanes only in game mode 2. Update
 * counts timermain down and fails the level at zero. The button handlers pause, resume, quit,
 * restart or change scene by toggling panels, Time.timeScale and the global AudioListener.volume.
 * Every ad call runs only while the PlayerPrefs key Removeads is still 0, its default. Trigger
 * scripts reach the live manager through the static Instance, and onlevelcomplete raises the
 * per-mode unlock count that the level-select screen reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class Gamemanagermain : MonoBehaviour
{
    public static  Gamemanagermain Instance { get { return instance; } }

    private static Gamemanagermain instance;


    public float timermain;
    string timeString;
    public Text timermaintext;
    //Timer
    public GameObject popupone;

    public GameObject particlesengine;
    public GameObject particlefire;
    //For All Objects
    public GameObject leveloneobjects;
    public GameObject leveltwoobjects;
    public GameObject levelthreeobjects;
    public GameObject levelfourobjects;
    public GameObject levelfiveobjects;
    public GameObject levelssixobjects;
    public GameObject levelssevenobjects;
    public GameObject levelseightobjects;
    public GameObject levelsnineobjects;
    public GameObject levelstenobjects;
    public GameObject levelselevenobjects;
    public GameObject levelstwelveobjects;
    public GameObject levelsthirteenobjects;
    public GameObject levelsfourteenobjects;
    public GameObject levelsfifteenobjects;
    public GameObject levelssixteenobjects;
    public GameObject levelsseventeenobjects;
    public GameObject levelseightteenobjects;
    public GameObject levelsnineteenobjects;
    public GameObject levelstwentyteenobjects;
    public GameObject AeroplanePrefab;
    public GameObject Startpanelinstrctn;
    public GameObject levelfailpanel;
    public GameObject levelcompletepanel;
    public GameObject pausepanel;
    public GameObject quitpanel;
    public GameObject trottleupimgtxt;
    public GameObject speedslowimgtxt;
    public GameObject hitwaypointstxt;
    public GameObject tiltbackimgtxt;
    public GameObject brakeholdtxt;
    public GameObject trotlespeedupimg;
    public GameObject trottlehandupsimg;
    public GameObject lowalitude;
    public GameObject levelcomplteobject;

    public AudioClip airportsound;
    public AudioSource airportnew;



    public GameObject planeone;
    public GameObject planetwo;

    public GameObject camraone;
    public GameObject camratwo;

    public GameObject loadingscreengm;



    private bool istimeout;
    



    public GameObject novideoppanelaviable;

    public GameObject raceaeroplanes;
    public GameObject fireparticlespref;
    public GameObject gameplaypanel;
    public GameObject particlesfirenew;





    private void Awake()
    {

        // Each Awake overwrites the static reference, so Instance points at the manager of the
        // most recently loaded scene; trigger scripts such as collisionrroad read it.
        instance = this;

    }

    void Start()
    {
        particlesfirenew.SetActive(false);
        Startpanelinstrctn.SetActive(false);
        gameplaypanel.SetActive(false);
        // Unless the level check below sets timeScale back to 1, scaled time stays at 0, so
        // Time.deltaTime is 0 and the countdown in Update does not move.
        Time.timeScale = 0;
        fireparticlespref.SetActive(false);
        raceaeroplanes.SetActive(false);
       

        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            
            AdsManager.Instance.Nativealargedestroy();

            AdsManager.Instance.ShowBannerAtBottom();

        }


        //for scrollbar audoi level
        bar = gameObject.GetComponent<Scrollbar>();
        novideoppanelaviable.SetActive(false);



        levelfailpanel.SetActive(false);
       

        // LevelSelected is static, so it keeps the value set on the level-select screen across the
        // scene load; any value outside 1..20, including the default 0, leaves the game frozen
        // with the gameplay panel hidden.
        if (Levelsslection.LevelSelected >= 1 && Levelsslection.LevelSelected <= 20)
        {

            print("level slected jnb");

            gameplaypanel.SetActive(true);
            Time.timeScale = 1;



            // With GameMode 1 the race aeroplanes stay off and with 2 they turn on; any other
            // value leaves them off as set earlier in Start.
            if (PlayerPrefs.GetInt("GameMode", 0) == 1)
            {

                raceaeroplanes.SetActive(false);

            }

            if (PlayerPrefs.GetInt("GameMode", 0) == 2)
            {

                raceaeroplanes.SetActive(true);

            }


        }

    }

    public void playbtninstrct()
    {

        Startpanelinstrctn.SetActive(false);
        airportnew.Play();
        gameplaypanel.SetActive(true);
        Time.timeScale = 1;
    }




    public void onbackbtninxtrct()
    {
        // Scenes are loaded by build index here and in the other handlers, so these calls depend
        // on the scene order in the build settings.
        Application.LoadLevel(2);
        Time.timeScale = 1;
    }



    public void oncancelnovideopanrl()
    {
        novideoppanelaviable.SetActive(false);

    }
    public void onrewardvideowatch()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.Rewardedvideo();
        }
    }


    public void onlevelfailinvoke()
    {
            
          
            // Invoke finds onlevelfail by its name string, so renaming that method breaks the call
            // without a compile error; the 4 second delay counts scaled time, so a pause holds it
            // back.
            Invoke("onlevelfail", 4f);
        
    }


    public void onlevelfail()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.LevelFailed();
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.ShowBannerAtTopleft();

        }


        levelfailpanel.SetActive(true);
        Time.timeScale = 0;
        // AudioListener.volume is global and carries into the next loaded scene until onRestart,
        // onresume or onno sets it back to 1.
        AudioListener.volume = 0;


    }

    public void onlevelfailrewarded()
    {
        onRestart();
        Time.timeScale = 1;

    }

    public void onRestart()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {

            AdsManager.Instance.ShowBannerAtBottom();
            AdsManager.Instance.Nativealargedestroy();
            AdsManager.Instance.ShowBannerAtBottom();
           
        }

        levelfailpanel.SetActive(false);

        // Reloading the active scene resets timermain, istimeout and the panels to their scene
        // values; timeScale and volume are global, so they are restored here.
        Application.LoadLevel(Application.loadedLevel);
        AudioListener.volume = 1;
        Time.timeScale = 1;


    }

    public void onrestartlvlfail()
    {

        levelfailpanel.SetActive(false);
        Application.LoadLevel(3);
        Time.timeScale = 1;


    }

    public void onRestartpausepanel()
    {

        levelfailpanel.SetActive(false);
        Time.timeScale = 1;

    }





    public void onmainmenu()
    {

        Application.LoadLevel(1);
        Time.timeScale = 1;

    }
    public void onnextlevel()
    {
        Application.LoadLevel(2);
        Time.timeScale = 1;

    }

    public void onpause()
    {
        pausepanel.SetActive(true);
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.LevelPaused();
            AdsManager.Instance.ShowBannerAtTopleft();
            AdsManager.Instance.nativeaddLarge();
            
           
        }


        // With timeScale at 0, Time.deltaTime is 0, so the countdown in Update holds its value
        // until onresume sets timeScale back to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;

    }
    public void onresume()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.ShowBannerAtBottom();
            AdsManager.Instance.Nativealargedestroy();
            AdsManager.Instance.ShowBannerAtBottom();


        }
        pausepanel.SetActive(false);
        Time.timeScale = 1;
        AudioListener.volume = 1;

    }
    public void onquit()
    {
        quitpanel.SetActive(true);
        // Time freezes, but unlike onpause the audio is not muted; onno restores timeScale and
        // volume.
        Time.timeScale = 0;
    }
    public void onyes()
    {
        Application.Quit();
    }
    public void onno()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        quitpanel.SetActive(false);
    }


    //levelcomplted

    public void onlevelcomplete()
    {

         if (PlayerPrefs.GetInt("Removeads", 0) == 0)
         {
             AdsManager.Instance.nativeaddLarge();
             AdsManager.Instance.ShowBannerAtTopleft();

            AdsManager.Instance.LevelComplete();
    }
       
         // Progress is stored per mode under "Unlocked" plus the GameMode number. For example,
         // mode 2 completing level 7 while Unlocked2 is 5 writes 7, and a lower or equal level
         // leaves the value untouched. If GameMode was never set, the key becomes Unlocked0.
         if (Levelsslection.LevelSelected > PlayerPrefs.GetInt("Unlocked" + PlayerPrefs.GetInt("GameMode")))
         {
             PlayerPrefs.SetInt("Unlocked" +  PlayerPrefs.GetInt("GameMode"), Levelsslection.LevelSelected);
         }
        
        

        
    }


    public void onrateus()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.tellenex.airplane.flightsimulation");

    }

    /// <summary>
    /// Formats whole seconds as zero-padded minutes and seconds. For example, 125 splits into 2 and
    /// 5, takes the first branch and gives 02:05, while 615 splits into 10 and 15, takes the last
    /// branch and gives 10:15. The result is also kept in the timeString field.
    /// </summary>
    public string GetTimeString(int timeTkn)
    {
        int minutes = timeTkn / 60;
        int seconds = timeTkn % 60;


        if (seconds < 10 && minutes < 10)
        {
            timeString = "0" + minutes + ":0" + seconds;
        }

        else if (seconds > 9 && minutes < 10)
        {
            timeString = "0" + minutes + ":" + seconds;
        }

        else if (seconds < 10 && minutes > 9)
        {
            timeString = minutes + ":0" + seconds;
        }

        else
        {
            timeString = minutes + ":" + seconds;
        }

        return timeString;

    }


    //regarding time calculating
    public void ontimerstop()
    {
        timermain = 0;
    }




    //for scrollbar audoi level
    private Scrollbar bar;


    // Update is called once per frame


    void Update()
    {


        // Time.deltaTime is scaled, so the countdown moves only while timeScale is 1.
        timermain -= Time.deltaTime;
        timermaintext.text = String.Format("{00:00}", timermain);
        // This replaces the text written on the line above; the int cast truncates, so 59.9
        // seconds shows as 00:59.
        timermaintext.text = GetTimeString((int)timermain);

        // This also fires on the first frame if timermain starts at zero or below.
        if (timermain <= 0 && istimeout == false)
        {
            onlevelfail();
            // Zeroed after onlevelfail so later frames see a non-positive value, and istimeout
            // blocks them.
            ontimerstop();
            istimeout = true;
        }

    }
}
