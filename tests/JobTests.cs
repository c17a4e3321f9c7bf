/*
 * The tests drive the game only through Host.Start and Host.Do lines and read results from three
 * places: objects of the loaded scene found by name through Engine.Named, the static Time,
 * AudioListener and PlayerPrefs values, and console text, which the constructor captures so Count
 * can tally logged lines such as ad requests. All of this is static state shared by every test, so
 * the constructor clears it before each test and the assembly attribute turns off parallel runs.
 * An object named in a check must belong to the current scene, since Engine.Named then gives null
 * and Shown, Locked or Timer throw.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each of the game's jobs, then the rules that they rest on. Each test starts the game
/// afresh through the example host and drives it with typed lines.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects everything written to the console, Debug.Log output included, for Count to search.
    /// </summary>
    private readonly StringWriter log = new StringWriter();
    private bool started;

    public JobTests()
    {
        Console.SetOut(log);
        // Clears objects, scenes, invokes, PlayerPrefs and ready ads, so Host.Start registers its
        // four scenes again at build indices 0 to 3.
        Engine.Reset();
        // LevelSelected is a static of the game that Engine.Reset does not touch, so a level
        // picked in an earlier test would carry over.
        Levelsslection.LevelSelected = 0;
    }

    /// <summary>
    /// The game starts on the first line, so a test can set PlayerPrefs before that.
    /// </summary>
    private bool Type(params string[] lines)
    {
        if (!started)
        {
            started = true;
            Host.Start();
        }
        bool running = true;
        foreach (string line in lines)
        {
            // Each result replaces the last, so the return tells whether the game still runs after
            // the final line; Type() with no lines only starts the game and returns true.
            running = Host.Do(line);
        }
        return running;
    }

    private void PlayLevel(string mode, string level)
    {
        // Example: mode "free" and level "3" type click OnPlay, click onfreemodeslvlClick, level
        // 3; the mode must be lower case, since GetMethod matches names by case.
        Type("click OnPlay", "click on" + mode + "modeslvlClick", "level " + level);
    }

    private static bool Shown(string name)
    {
        // Uses activeInHierarchy, so a button under a hidden panel counts as not shown even when
        // its own flag is on.
        return Engine.Named(name).activeInHierarchy;
    }

    private static bool Locked(string name)
    {
        return !Engine.Named(name).GetComponent<Button>().interactable;
    }

    private static string Timer { get { return Engine.Named("timermaintext").GetComponent<Text>().text; } }

    private int Count(string logged)
    {
        // Splitting on the text gives one piece more than it has matches: a log with two matches
        // splits into three pieces, giving 2.
        return log.ToString().Split(logged).Length - 1;
    }

    private static void Running(float timeScale, float volume)
    {
        Assert.Equal(timeScale, Time.timeScale);
        Assert.Equal(volume, AudioListener.volume);
    }

    [Fact]
    public void PlayLoadsTheLevelsMenu()
    {
        // The load asked for by the button takes effect at the end of Act's first frame, and the
        // new scene's scripts start in its second.
        Type("click OnPlay");
        Assert.Equal("LevelsMenu", Engine.SceneName);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogAndEscapeOrNoCloseIt()
    {
        // A key reaches the scripts only through Input.GetKeyDown during that frame's Update;
        // Engine clears it before the frame ends.
        Type("key Escape");
        Assert.True(Shown("quitpanel"));
        Assert.False(Shown("gameoneadd"));
        // Running(0, 0) is the expectation that the dialog stops time and mutes sound together.
        Running(0, 0);
        Assert.Equal(1, Count("ad: show interstitial"));
        Type("key Escape");
        Assert.False(Shown("quitpanel"));
        Assert.True(Shown("gameoneadd"));
        Running(1, 1);
        Type("key Escape", "click onno");
        Assert.False(Shown("quitpanel"));
        Running(1, 1);
        // Do returns false once Application.Quit has set Engine's quit flag.
        Assert.False(Type("click onyes"));
    }

    [Fact]
    public void RateUsOpensTheStorePageFromMenuAndLevel()
    {
        Type("click onrateus");
        PlayLevel("free", "1");
        Type("click onrateus");
        // Counts only the start of the logged store address, so one match is expected per click
        // whatever follows it.
        Assert.Equal(2, Count("open https://play.google.com/store/apps/details?id="));
    }

    [Fact]
    public void LevelMenuUnlocksOnePastEachModesOwnProgress()
    {
        // Free progress is 3, so free4 is expected open and free5 locked; race has no saved value,
        // GetInt gives 0, and only race1 is expected open.
        PlayerPrefs.SetInt("Unlocked1", 3);
        Type("click OnPlay");
        Assert.False(Locked("free4"));
        Assert.True(Locked("free5"));
        Assert.False(Locked("race1"));
        Assert.True(Locked("race2"));
        Assert.True(Shown("modemainpanels"));
        Assert.False(Shown("freelvls"));
    }

    [Fact]
    public void ModeChoiceShowsItsLevelsAndBackReturns()
    {
        Type("click OnPlay", "click onfreemodeslvlClick");
        // Host.Level reads this value: 2 picks the race grid, any other the free grid.
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
        Assert.True(Shown("free1"));
        Assert.False(Shown("modemainpanels"));
        Type("click onbackfromlvlsmode");
        Assert.True(Shown("modemainpanels"));
        Type("click onracemodeslvlClick");
        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
        Assert.True(Shown("race1"));
        Type("click modemainpnlmethod");
        Assert.True(Shown("modemainpanels"));
        Type("click onbackfrommodestomain");
        Assert.Equal(1, Application.loadedLevel);
        Type("click OnPlay", "click bckbtnlvl");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OnlyAnUnlockedLevelButtonLoadsTheLevel()
    {
        // Host.Level ignores level 2 because free2 is locked, and ButtonClick 21 is called through
        // click without any button check; neither is expected to load a level or set
        // LevelSelected.
        Type("click OnPlay", "click onfreemodeslvlClick", "level 2", "click ButtonClick 21");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(0, Levelsslection.LevelSelected);
        Type("level 1");
        Assert.Equal(1, Levelsslection.LevelSelected);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, Count("ad: show interstitial"));
    }

    [Fact]
    public void RaceLevelShowsTheRivalsAndFreeLevelHidesThem()
    {
        PlayLevel("race", "1");
        Assert.True(Shown("raceaeroplanes"));
        Assert.True(Shown("gameplaypanel"));
        Running(1, 1);
        // onnextlevel goes back to the levels menu, build index 2, as FailPanelRestartsOrLeaves
        // checks, and the free level is then picked there.
        Type("click onnextlevel", "click onfreemodeslvlClick", "level 1");
        Assert.False(Shown("raceaeroplanes"));
    }

    [Fact]
    public void WithNoLevelPickedTimeWaitsForThePlayButton()
    {
        // Starts on the main menu and loads the level scene directly, so LevelSelected keeps the 0
        // set by the constructor.
        Type();
        Host.Act(KeyCode.None, () => Application.LoadLevel(3));
        // Each wait frame has deltaTime equal to its seconds times timeScale, so at timeScale 0
        // the clock is expected to keep the 02:00 of timermain 120.
        Type("wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("02:00", Timer);
        Assert.False(Shown("gameplaypanel"));
        Type("click playbtninstrct");
        Assert.Equal(1, Count("play airportnew"));
        Assert.True(Shown("gameplaypanel"));
        Assert.Equal(1, Time.timeScale);
        Type("click onbackbtninxtrct");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void CountdownFailsOnceAtZero()
    {
        PlayLevel("free", "1");
        Type("wait 5");
        // wait 5 runs twenty frames of 0.25 s; at timeScale 1 they take 5 from 120, leaving 115,
        // shown as 01:55.
        Assert.Equal("01:55", Timer);
        Type("wait 115");
        Assert.Equal("00:00", Timer);
        Assert.True(Shown("levelfailpanel"));
        Running(0, 0);
        Type("click onRestartpausepanel");
        Assert.False(Shown("levelfailpanel"));
        Assert.Equal(1, Time.timeScale);
        // Ten more seconds after the restart leave the panel hidden, so the fail at zero happens
        // only once.
        Type("wait 10");
        Assert.False(Shown("levelfailpanel"));
    }

    [Fact]
    public void TimeStringPadsMinutesAndSeconds()
    {
        // Made outside any scene build with no frame run, so only Awake has run on this component
        // before GetTimeString.
        Gamemanagermain game = new GameObject("game").AddComponent<Gamemanagermain>();
        Assert.Equal("00:05", game.GetTimeString(5));
        Assert.Equal("01:15", game.GetTimeString(75));
        // 605 seconds are 10 minutes and 5 seconds; the cases check that minutes and seconds are
        // padded to two digits each.
        Assert.Equal("10:05", game.GetTimeString(605));
        Assert.Equal("10:15", game.GetTimeString(615));
    }

    [Fact]
    public void CrashLightsTheFireAndFailsFourGameSecondsLater()
    {
        PlayLevel("free", "1");
        // Touch sends both contact messages in both directions; each body has a Collider from
        // Host.Body.
        Type("touch plane enemy");
        Assert.True(Shown("particlesfirenew"));
        // 3.75 s is fifteen frames, one short of four game seconds; pausing sets timeScale 0, so
        // ten more seconds add no game time and the failure due at four seconds waits.
        Type("wait 3.75", "click onpause", "wait 10");
        Assert.False(Shown("levelfailpanel"));
        // One frame of 0.25 s after resuming reaches the fourth game second, and the fail panel is
        // expected.
        Type("click onresume", "wait 0.25");
        Assert.True(Shown("levelfailpanel"));
    }

    [Fact]
    public void FailPanelRestartsOrLeaves()
    {
        PlayLevel("free", "1");
        Type("wait 120", "click onRestart");
        Assert.False(Shown("levelfailpanel"));
        Assert.Equal("02:00", Timer);
        Running(1, 1);
        Type("wait 120", "click onrestartlvlfail");
        Assert.Equal("02:00", Timer);
        Type("click onnextlevel");
        Assert.Equal(2, Application.loadedLevel);
        Type("click onfreemodeslvlClick", "level 1", "click onmainmenu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RewardedVideoRestartsOrShowsTheNoVideoPanel()
    {
        PlayLevel("free", "1");
        // No placement has been made ready since Engine.Reset, so IsReady is false and the
        // no-video panel is expected.
        Type("wait 120", "click onrewardvideowatch");
        Assert.True(Shown("novideoppanelaviable"));
        Type("click oncancelnovideopanrl");
        Assert.False(Shown("novideoppanelaviable"));
        // Show still only logs, so AdsManager.Rewardedvideo logs the video and calls
        // onlevelfailrewarded within the same click.
        Advertisement.MakeReady("rewardedVideo");
        Type("click onrewardvideowatch");
        Assert.Equal(1, Count("ad: show rewardedVideo"));
        Assert.False(Shown("levelfailpanel"));
        Assert.Equal("02:00", Timer);
        Running(1, 1);
    }

    [Fact]
    public void PauseFreezesAndMutesUntilResume()
    {
        PlayLevel("free", "1");
        Type("click onpause");
        Assert.True(Shown("pausepanel"));
        Running(0, 0);
        // One interstitial is expected from pausing on top of the one from loading the level,
        // counted in OnlyAnUnlockedLevelButtonLoadsTheLevel.
        Assert.Equal(2, Count("ad: show interstitial"));
        Type("click onresume");
        Assert.False(Shown("pausepanel"));
        Running(1, 1);
    }

    [Fact]
    public void QuitFromPlayFreezesUntilNoAndYesQuits()
    {
        PlayLevel("free", "1");
        Type("click onquit");
        Assert.True(Shown("quitpanel"));
        Assert.Equal(0, Time.timeScale);
        Type("click onno");
        Assert.False(Shown("quitpanel"));
        Running(1, 1);
        Assert.False(Type("click onyes"));
    }

    [Fact]
    public void LevelCompleteOnlyRaisesTheModesProgress()
    {
        // Completing race level 1 is expected to set Unlocked2 to 1 and leave Unlocked1 alone;
        // completing free level 2, below the saved 4, must not lower it.
        PlayerPrefs.SetInt("Unlocked1", 4);
        PlayLevel("race", "1");
        Type("click onlevelcomplete");
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked2"));
        Assert.Equal(2, Count("ad: show interstitial"));
        Type("click onnextlevel", "click onfreemodeslvlClick", "level 2", "click onlevelcomplete");
        Assert.Equal(4, PlayerPrefs.GetInt("Unlocked1"));
    }

    [Fact]
    public void ObstacleLogsOnlyThePlayersContact()
    {
        PlayLevel("free", "1");
        // Only the obstacle has the collision script; it is expected to log for the plane's
        // contact and not for the enemy's.
        Type("touch enemy obstacle");
        Assert.Equal(0, Count("collision working"));
        Type("touch plane obstacle");
        Assert.Equal(1, Count("collision working"));
    }

    [Fact]
    public void NoAdIsAskedForWithRemoveads()
    {
        PlayerPrefs.SetInt("Removeads", 1);
        // Runs every step that asks for an ad in the other tests; with Removeads 1 none may log an
        // ad line.
        Type("key Escape", "key Escape", "click OnPlay", "click onfreemodeslvlClick", "level 1", "click onpause",
            "click onresume", "click onlevelcomplete", "wait 120", "click onrewardvideowatch", "click onRestart");
        // The final onRestart is expected to keep the player in the level scene, build index 3.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(0, Count("ad:"));
    }
}
