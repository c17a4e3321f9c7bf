/*
 * Main menu. OnPlay loads the LevelsMenu scene by name, and Start requests banner and native ads
 * unless Removeads is set. Escape toggles the quit panel, pausing time and muting audio while it
 * is open and restoring both when it closes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Mainmenu : MonoBehaviour
{


    public GameObject quitpanel;
    public GameObject gameoneadd;


    public void OnPlay()
    {
        SceneManager.LoadScene("LevelsMenu");
    }


    public void onyes()
    {

        Application.Quit();
    }
    public void onno()
    {

        quitpanel.SetActive(false);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        gameoneadd.SetActive(true);
    }




    public void onrateus()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.tellenex.airplane.flightsimulation");

    }

    public void gametourest()
    {

    }

    void Start()

    {

        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {


            AdsManager.Instance.ShowBannerAtTopleft();
            AdsManager.Instance.nativeaddLarge();
        }

    }

    // Update is called once per frame
    void Update()
    {

        // The activeSelf check makes Escape a toggle: the first press opens the panel and hides
        // gameoneadd, and the second closes it through the branch below.
        if (Input.GetKeyDown(KeyCode.Escape) && !quitpanel.activeSelf)
        { 
            
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
                AdsManager.Instance.LevelQuit();
            }
            quitpanel.SetActive(true);
        gameoneadd.SetActive(false);
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }
        else if (Input.GetKeyDown(KeyCode.Escape) && quitpanel.activeSelf)
    {
        quitpanel.SetActive(false);
        gameoneadd.SetActive(true);
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

}
}
