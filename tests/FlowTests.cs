/*
 * Drives the game through typed commands and checks scenes, time scale, PlayerPrefs and printed
 * lines for the menus, ads, the skip panel, sound, saving and links. Ads and sounds are seen only
 * through the lines they print, such as "Ad shown" and "PlayOneShot", and each Run returns only
 * its own output.
 */
using UnityEngine;
using Xunit;

/// <summary>Start, menus, saving, sound and ads.</summary>
public class FlowTests : GameTest
{
    [Fact]
    public void TheStartReadsTheDeathsAndInitialisesTheAds()
    {
        // The count is saved before a second Commands.Start, so the start must read BallDeaths
        // from the stored prefs into NumberBallRespawns.
        PlayerPrefs.SetInt("BallDeaths", 2);
        PlayerPrefs.Save();
        Commands.Start();
        Assert.Equal(0, Scene);
        Assert.Equal(2, Game.NumberBallRespawns);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(UnityEngine.Monetization.Monetization.IsReady("video"));
    }

    [Fact]
    public void PlayGoesToTheMenuThenTheFirstLevelWithOneManager()
    {
        // The first click loads the menu, scene 1; the second loads the first level, scene 2.
        Run("send PlayButton OnClick");
        Assert.Equal(1, Scene);
        Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
        Run("send PlayButton OnClick");
        Assert.Equal(2, Scene);
    }

    [Theory]
    [InlineData("carrier")]
    [InlineData("lan")]
    public void AnAdPausesTheGameOnASpawnAtTheDeathCount(string network)
    {
        ToFirstLevel();
        // One spawn and one boundary hit leave one death, which is enough for an ad at the next
        // spawn on either a carrier or a LAN network.
        Run("net " + network, "tap", "release", "hit Boundries");
        Assert.Contains("Ad shown: video", Run("tap"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Ads.AddIsPlaying);
        // Here the release ends the ad, which restores time scale 1 and clears AddIsPlaying.
        Run("release");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Ads.AddIsPlaying);
    }

    [Fact]
    public void NoAdAtADeathCountOfZeroOrOffline()
    {
        ToFirstLevel();
        // With the count at zero a spawn on LAN shows no ad, and a death while offline still shows
        // none at the next spawn.
        Game.HowmanyDeathsTillAdd2 = 0;
        Assert.DoesNotContain("Ad shown", Run("net lan", "tap", "release"));
        Run("net none", "hit Boundries");
        Assert.DoesNotContain("Ad shown", Run("tap"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SkipPausesAndBackResumes()
    {
        ToFirstLevel();
        // Skip sets time scale 0 and opens the second child of InGameCanvas; Back reverses both.
        Run("click Skip");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Panel.activeInHierarchy);
        Run("click Back");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Panel.activeInHierarchy);
    }

    [Fact]
    public void WatchAdOfflineResumesAndOnlineSkipsTheLevel()
    {
        ToFirstLevel();
        // Offline, WatchAd only closes the panel and resumes, staying in scene 2.
        Run("click Skip", "click WatchAd");
        Assert.Equal(2, Scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Panel.activeInHierarchy);
        // Online, the same clicks show the non-skippable video and load scene 3.
        Run("net carrier", "click Skip");
        // Kept from before the click so the check below is on the manager that showed the ad.
        var shower = Ads;
        Assert.Contains("Ad shown: NonSkipableVideo", Run("click WatchAd"));
        Assert.Equal(3, Scene);
        Assert.Equal(1f, Time.timeScale);
        // The ad's end resumes the game for the manager that showed it.
        Assert.False(shower.AddIsPlaying);
    }

    [Fact]
    public void SkipLevelShowsAVideoAndLoadsTheNextLevel()
    {
        ToFirstLevel();
        Assert.Contains("Ad shown: video", Run("send PlayButton skiplevel"));
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void ALevelShowsTheBannerAndHideHidesIt()
    {
        Assert.DoesNotContain("Banner shown", Run("send PlayButton OnClick"));
        // The menu load shows no banner; a level load shows the one named banner.
        Assert.Contains("Banner shown: banner", Run("send PlayButton OnClick"));
        Assert.Contains("Banner hidden", Run("send GameManager HideBannerAdd"));
    }

    [Fact]
    public void MuteSilencesTheGameAndTheNextSceneRestoresIt()
    {
        ToFirstLevel();
        Run("click Skip", "click Mute");
        // Child 3 of the skip panel is the mute button; its sprite becomes Mute, MutedButton
        // stores 1 and sounds stop.
        var mute = Panel.transform.GetChild(3).GetComponent<UnityEngine.UI.Image>();
        Assert.Equal("Mute", mute.sprite.name);
        Assert.Equal(1f, PlayerPrefs.GetFloat("MutedButton"));
        Assert.DoesNotContain("PlayOneShot", Run("send GameManager PlayWinner"));
        // After a scene load the new panel still shows Mute and the manager's AudioSource is
        // disabled.
        Run("send PlayButton OnClick");
        Assert.Equal("Mute", Panel.transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(Find("GameManager").GetComponent<AudioSource>().enabled);
        Run("click Skip", "click Mute");
        Assert.True(Find("GameManager").GetComponent<AudioSource>().enabled);
        Assert.Contains("PlayOneShot Winner", Run("send GameManager PlayWinner"));
    }

    [Fact]
    public void EachSoundPlaysItsClip()
    {
        // Each sound is a PlayOneShot at a fixed volume: 0.4 for the thud, 0.2 for the flipper
        // move and 1 for the rest.
        Assert.Contains("PlayOneShot BkgMusic volume 1", Run("send GameManager PlayBkgMusic"));
        Assert.Contains("PlayOneShot BallThud volume 0.4", Run("send GameManager PlayBallThud"));
        Assert.Contains("PlayOneShot FlipperMove volume 0.2", Run("send GameManager PlayFlipperMove"));
        Assert.Contains("PlayOneShot Winner volume 1", Run("send GameManager PlayWinner"));
        Assert.Contains("PlayOneShot ButtonClick volume 1", Run("send GameManager PlayButtonClick"));
        Assert.Contains("PlayOneShot DeathNoise volume 1", Run("send GameManager PlayDeathNoise"));
    }

    [Theory]
    [InlineData("send GameManager SaveGame")]
    [InlineData("background")]
    [InlineData("quit")]
    public void TheSavedLevelLoadsInALaterRun(string leave)
    {
        ToFirstLevel();
        // A SaveGame call, going to the background and quitting each store the level for a later
        // run.
        Run(leave);
        // Restarting keeps the PlayerPrefs file GameTest set, so the saved level survives into
        // this run.
        Commands.Start();
        Run("send GameManager LoadGame");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void LoadGameWithNoSavedLevelLoadsSceneZero()
    {
        ToFirstLevel();
        // With nothing saved, LoadGame falls back to scene 0.
        Run("send GameManager LoadGame");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void BackToMenuClicksAndWipesThePrefs()
    {
        ToFirstLevel();
        Run("send GameManager SaveGame");
        // BackToMenu plays the click, loads the menu and deletes every pref, including the level
        // just saved.
        Assert.Contains("PlayOneShot ButtonClick", Run("send PlayButton BackToMenu"));
        Assert.Equal(1, Scene);
        Assert.Equal("", Host.Prefs());
    }

    [Fact]
    public void EndGameWipesThePrefsAndLoadsSceneZero()
    {
        ToFirstLevel();
        // endgamebutton also deletes every pref but goes to scene 0 rather than the menu.
        Run("send GameManager SaveGame", "send PlayButton endgamebutton");
        Assert.Equal(0, Scene);
        Assert.Equal("", Host.Prefs());
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var said = Run("send PlayButton OpenSELDAREX", "send PlayButton OpenTelriRix", "send PlayButton OpenPrivacyPolicy");
        Assert.Contains("OpenURL https://www.instagram.com/examplegamestudio/", said);
        Assert.Contains("OpenURL https://www.instagram.com/exampledeveloper/", said);
        Assert.Contains("OpenURL https://unity3d.com/legal/privacy-policy", said);
    }
}
