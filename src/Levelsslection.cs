/*
 * Drives the level-select screen. Start enables the level buttons each mode has unlocked and shows
 * the mode panel. The mode handlers store GameMode in PlayerPrefs and swap to that mode's level
 * panel. ButtonClick records the chosen level in the static LevelSelected before loading build
 * index 3. The gameplay manager reads LevelSelected and GameMode, and its level-complete handler
 * raises the Unlocked1 or Unlocked2 counts read here. Ad calls run only while Removeads is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class Levelsslection : MonoBehaviour
{

    public static Levelsslection Instance { get { return instance; } }

    private static Levelsslection instance;


    public GameObject loadinglevelsscren;

    //level selecton

    public static int LevelSelected;

    [SerializeField] private GameObject[] LockedeBtn;

    public GameObject modemainpanels;
    public GameObject freemodepanel;
    public GameObject racepanelmode;

    public GameObject freelvls;
    public GameObject racelvls;
    public GameObject levelselectionssobj;
    public GameObject levelselectionssobjtwo;
    // Use this for initialization
    void Awake()
    {
        instance = this;

    }

   
    void Start()
    {


        // Children are enabled from index 0 up to and including the stored count. For example,
        // Unlocked1 at 3 makes the first four buttons interactable, and the default 0 still
        // enables the first. The childCount bound keeps GetChild in range when the count exceeds
        // the buttons, and every child needs a Button component.
        for (int i = 0; i <= PlayerPrefs.GetInt("Unlocked1") && i < levelselectionssobj.transform.childCount; i++)
        {
            levelselectionssobj.transform.GetChild(i).GetComponent<Button>().interactable = true;

        }

        // The same rule applies to the second container, keyed by Unlocked2, the count written
        // while playing game mode 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("Unlocked2") && i < levelselectionssobjtwo.transform.childCount; i++)
        {
            levelselectionssobjtwo.transform.GetChild(i).GetComponent<Button>().interactable = true;

        }



        // Both level panels start hidden, so only the mode panel, shown at the end of Start, is
        // visible.
        freelvls.SetActive(false);
        racelvls.SetActive(false);
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {

            AdsManager.Instance.HideBanner();
            AdsManager.Instance.ShowBannerAtTopleft();
            AdsManager.Instance.nativeaddLarge();


        }
        modemainpanels.SetActive(true);
    }



    #region for backbuttons of  mode  sleection panels

    /// <summary>
    /// timeScale is global across scene loads, so it is set back to 1 when leaving for the main
    /// menu.
    /// </summary>
    public void onbackfrommodestomain()
    {
        Application.LoadLevel("Mainmenu");
        Time.timeScale = 1;

    }

    /// <summary>
    /// This only shows the mode panel again; whichever level panel was open stays active.
    /// </summary>
    public void onbackfromlvlsmode()
    {
        modemainpanels.SetActive(true);

    }

    public void modemainpnlmethod()
    {
        modemainpanels.SetActive(true);

    }

    public void onfreemodeslvlClick()
    {
		
        Debug.Log("Game Mode 111");
        // The mode is persisted in PlayerPrefs, so it survives app restarts; the gameplay scene
        // reads it to choose race aeroplanes and the unlock key.
        PlayerPrefs.SetInt("GameMode", 1);


        freelvls.SetActive(true);
        modemainpanels.SetActive(false);

    }
    public void onracemodeslvlClick()
    {
	     Debug.Log("Game Mode 222");
        // Mode 2 is the value that makes the gameplay scene activate its race aeroplanes and
        // record progress under Unlocked2.
        PlayerPrefs.SetInt("GameMode", 2);

        racelvls.SetActive(true);
        modemainpanels.SetActive(false);


    }

    #endregion for backbuttons of  mode  sleection panels







    /// <summary>
    /// Maps the string argument "1" to "20" to the same LevelSelected number, loads build index 3,
    /// then requests an interstitial unless ads are removed; any other string does nothing.
    /// LevelSelected is set first so it is in place when the loaded scene's Start reads it.
    /// </summary>
    public void ButtonClick(string btnname)
    {
        if (btnname == "1")
        {


            LevelSelected = 1;
            // The ad request below runs after the load is requested, within the same click.
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
               
                AdsManager.Instance.ShowInterstitial();


            }


        }
        else if (btnname == "2")
        {

            LevelSelected = 2;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
                
                AdsManager.Instance.ShowInterstitial();

            }

        }
        else if (btnname == "3")
        {


            LevelSelected = 3;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                AdsManager.Instance.ShowInterstitial();

                


            }



        }
        else if (btnname == "4")
        {


            LevelSelected = 4;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }

        }


        else if (btnname == "5")
        {


            LevelSelected = 5;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }



        }
        else if (btnname == "6")
        {

            LevelSelected = 6;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }

        }
        else if (btnname == "7")
        {


            LevelSelected = 7;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
                
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "8")
        {

            LevelSelected = 8;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
               
                AdsManager.Instance.ShowInterstitial();

            }

        }

        else if (btnname == "9")
        {
            LevelSelected = 9;
            Application.LoadLevel(3);
            

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }

        }
        else if (btnname == "10")
        {

            LevelSelected = 10;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "11")
        {
            LevelSelected = 11;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }

        }
        else if (btnname == "12")
        {

            LevelSelected = 12;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }

        }

        else if (btnname == "13")
        {

            LevelSelected = 13;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }



        }
        else if (btnname == "14")
        {

            LevelSelected = 14;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "15")
        {

            LevelSelected = 15;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }

        }
        else if (btnname == "16")
        {

            LevelSelected = 16;
            Application.LoadLevel(3);


            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }
        }

        else if (btnname == "17")
        {

            LevelSelected = 17;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "18")
        {

            LevelSelected = 18;
            Application.LoadLevel(3);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "19")
        {

            LevelSelected = 19;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

               
                AdsManager.Instance.ShowInterstitial();

            }


        }
        else if (btnname == "20")
        {

            // 20 is the highest level here and matches the 1 to 20 range the gameplay manager
            // accepts in its Start.
            LevelSelected = 20;
            Application.LoadLevel(3);

            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {

                
                AdsManager.Instance.ShowInterstitial();

            }

        }
    }



    /// <summary>
    /// Returns to build index 1 without changing timeScale or audio volume.
    /// </summary>
    public void bckbtnlvl()
    {

        Application.LoadLevel(1);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
