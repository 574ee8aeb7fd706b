/*
 * Plays the game end to end, one scenario per test, starting from the fresh game Play sets up and
 * typing commands to Do: click a named button, drag an animal to an x y point, or wait some
 * seconds. Do joins the non-null answers with newlines, so refusals such as a locked button come
 * back as text to assert on. Results are read through objects found by name, their texts, sprites
 * and audio, the messages sent to the Android side, PlayerPrefs and GameManager's static indices.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, through its scenes and typed commands.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void TitleLoadsTheLevelsPlaysMusicAndOpensSelectLevel()
    {
        // Sixty level entries at 20 per theme (Play.Open takes index / 20 as the theme) make three
        // themes, Theme0 to Theme2.
        Assert.Equal(60, GameManager.Instance.gameDates.Count);
        Assert.True(Playing("MusicSource"));
        Do("click LoadScene");
        Assert.NotNull(Find("SelectLevel"));
    }

    [Fact]
    public void SettingsToggleMusicAndClicks()
    {
        Do("click ShowSetObject");
        Assert.True(Playing("ClickSource"));
        // Sent records each message to the Android side in order, so Last is the one this click
        // sent.
        Assert.Equal("interstitial", AndroidJavaClass.Sent.Last());
        // The interstitial's answer finds no level to give a hint to.
        CallJavaManager.Instance.CallbackVideo("success");
        Do("click MusicChange2", "click SoundChange2", "click HideSetObject");
        Assert.False(Playing("MusicSource"));
        Assert.False(Playing("ClickSource"));
        Do("click ShowSetObject");
        // After both are switched off, the reopened settings panel has no Music1 or Sound1 object.
        Assert.Null(Find("Music1"));
        Assert.Null(Find("Sound1"));
        Do("click MusicChange1", "click SoundChange1", "click HideSetObject");
        Assert.True(Playing("MusicSource"));
        Assert.True(Playing("ClickSource"));
        Assert.Null(Find("Set"));
    }

    [Fact]
    public void ExitOpensClosesAndQuits()
    {
        Do("click ShowExitObject");
        Assert.NotNull(Find("Exit"));
        Do("click HideExitObject");
        Assert.Null(Find("Exit"));
        Do("click ShowExitObject", "click YesExitGame");
        Assert.True(Player.Quitted);
    }

    [Fact]
    public void AboutShowsTheBannerAndPrivacyHidesOnItsAnswer()
    {
        Do("click ShowGuanYuObject");
        Assert.Equal("banner", AndroidJavaClass.Sent.Last());
        Do("click ShowPrivacy");
        Assert.Equal("ShowPrivacy", AndroidJavaClass.Sent.Last());
        Assert.Null(Find("Privacy"));
        Do("click HideGuanYuObject");
        Assert.Equal("closeBanner", AndroidJavaClass.Sent.Last());
        Assert.Null(Find("GuanYu"));
    }

    [Fact]
    public void ThemeMovesToTheFrontThenOpensItsLevels()
    {
        // After 1.2 s the chosen theme is BtParent's first child but the level list is not open
        // yet; after 1.7 s in all it is, with Indexnum set to the theme's number.
        Do("click LoadScene", "click Theme2", "wait 1.2");
        Assert.Equal("Theme2", Find("BtParent").transform.GetChild(0).gameObject.name);
        Assert.Null(Find("Level"));
        Do("wait 0.5");
        Assert.Equal(2, GameManager.Indexnum);
        // The title sprite is named after the theme index.
        Assert.Equal("title2", Find("Title").GetComponent<Image>().sprite.name);
        // Theme0 opens its levels after only 0.5 s.
        Do("click LoadSelectLevel", "click Theme0", "wait 0.5");
        Assert.Equal(0, GameManager.Indexnum);
        Assert.NotNull(Find("Level"));
        Do("click LoadSelectLevel", "click LoadLogoScene");
        Assert.NotNull(Find("Logo"));
    }

    [Fact]
    public void LevelListUnlocksTheSavedCountOnTwoPages()
    {
        // PlayerPrefs key "Level" plus the theme index holds the count of unlocked levels, default
        // 1; 12 unlocks Level1 to Level12 of theme 1.
        PlayerPrefs.SetInt("Level1", 12);
        Do("click LoadScene", "click Theme1", "wait 1.6");
        Assert.Equal("title1", Find("Title").GetComponent<Image>().sprite.name);
        // The first page has no earlier page, so Left refuses; Level11 is absent there, so the
        // first page holds at most ten levels.
        Assert.Equal("Left is locked", Do("click Left"));
        Assert.Null(Find("Level11"));
        Do("click Right");
        Assert.Null(Find("Level1"));
        // Child 0 of a level button is active for Level12 and not for Level13, matching the saved
        // count of 12.
        Assert.True(Find("Level12").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("Level13").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Level13 is locked", Do("click Level13"));
        Do("click Left");
        Assert.NotNull(Find("Level1"));
        Assert.Null(Find("Level11"));
        Do("click LoadSelectLevel");
        Assert.NotNull(Find("SelectLevel"));
    }

    [Fact]
    public void LevelButtonOpensTheSceneOfItsType()
    {
        PlayerPrefs.SetInt("Level2", 20);
        Do("click LoadScene", "click Theme2", "wait 1.6", "click Right", "click Level17");
        // Level17 of theme 2 is data index 2 × 20 + 17 − 1 = 56.
        Assert.Equal(56, GameManager.IndexDate);
        // Slot7 exists only in a scene with at least eight columns, Slot0 to Slot7.
        Assert.NotNull(Find("Slot7"));
        Assert.NotNull(Find("Animal6"));
    }

    static void FirstLevel()
    {
        // Opens theme 0's Level1, data index 0, whose three animals weigh 3, 1 and 2.
        Do("click LoadScene", "click Theme0", "wait 0.5", "click Level1");
    }

    [Fact]
    public void DroppedAnimalsWeighTheirSideAndTiltTheBeam()
    {
        FirstLevel();
        // An animal's sprite is named after its number, so Animal1 weighs 3.
        Assert.Equal("3", Find("Animal1").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Find("Animal4"));
        // Right pan 1 against an empty left: the sign reads < and the beam tilts to −7°.
        Do("drag Animal2 4 0");
        Assert.Equal("1", TextOf("Righttext"));
        Assert.Equal("<", SpriteOf("BigOrSmall"));
        Assert.Equal(-7f, Find("Ban").transform.localEulerAngles.z);
        // Now 3 against 1: the sign flips to > and the beam to +7°.
        Do("drag Animal1 -4 0");
        Assert.Equal("3", TextOf("AllnumberLeft"));
        Assert.Equal(">", SpriteOf("BigOrSmall"));
        Assert.Equal(7f, Find("Ban").transform.localEulerAngles.z);
        // Drops at 0 0 or below the pans send Animal3 back to the tray, so the right total stays
        // 1.
        Do("drag Animal3 0 0", "drag Animal3 4 -2");
        Assert.Equal("1", TextOf("Righttext"));
        Do("drag Animal3 4 0");
        // The right formula lists the animals in drop order; 3 against 1+2 levels the beam at 0°.
        Assert.Equal("1+2", TextOf("AllnumberRight"));
        Assert.Equal("=", SpriteOf("BigOrSmall"));
        Assert.Equal(0f, Find("Ban").transform.localEulerAngles.z);
    }

    [Fact]
    public void BalancedLevelLocksTheAnimalsAndOpensGameoverASecondLater()
    {
        FirstLevel();
        // Once balanced, the animals lock at once, but Gameover only appears 1 s after the last
        // drop.
        Do("drag Animal1 -4 0", "drag Animal2 4 0", "drag Animal3 4 0", "wait 0.5");
        Assert.Null(Find("Gameover"));
        Assert.Equal("Animal1 cannot be dragged", Do("drag Animal1 4 0"));
        Do("wait 0.5");
        Assert.NotNull(Find("Gameover"));
        // Winning theme 0's first level raises its unlocked count from the default 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level0", 1));
        Do("click LoadSelect", "click Level1", "drag Animal1 -4 0", "drag Animal2 4 0", "drag Animal3 4 0", "wait 1");
        Assert.NotNull(Find("Gameover"));
        // Winning the same level again leaves the count at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level0", 1));
    }

    [Fact]
    public void NextLevelOpensTheThemesNextLevel()
    {
        FirstLevel();
        Do("drag Animal1 -4 0", "drag Animal2 4 0", "drag Animal3 4 0", "wait 1", "click NextLevel");
        Assert.Equal(1, GameManager.IndexDate);
        // Level 2 is data index 1; its Animal2 weighs 10 and it has only two animals.
        Assert.Equal("10", Find("Animal2").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Find("Animal3"));
    }

    [Fact]
    public void HintShowsTheSolutionAndCoolsDownThirtySeconds()
    {
        FirstLevel();
        Do("click VidetBt");
        Assert.Equal("rewardVideo", AndroidJavaClass.Sent.Last());
        // The hint gives the level's solution as left total = right formula.
        Assert.Equal("3=1+2", TextOf("Tishi"));
        Assert.Equal("冷却：30", TextOf("Leng"));
        Assert.Equal("VidetBt is locked", Do("click VidetBt"));
        // The cooldown counts down once per second; the hint text is gone after 2 s, the counter
        // after 30 s, and the button then answers with no refusal.
        Do("wait 1");
        Assert.Equal("冷却：29", TextOf("Leng"));
        Do("wait 1");
        Assert.Null(Find("Tishi"));
        Do("wait 28");
        Assert.Null(Find("Leng"));
        Assert.Empty(Do("click VidetBt"));
    }

    [Fact]
    public void LeavingALevelKeepsTheManagersSingle()
    {
        var manager = GameManager.Instance;
        FirstLevel();
        Do("click LoadSelect");
        Assert.NotNull(Find("LevParent"));
        Do("click Level1", "click LoadLogo");
        Assert.NotNull(Find("Logo"));
        // Going to the level list, into a level and back to Logo leaves one of each manager, and
        // GameManager stays the object made before.
        Assert.Same(manager, Object.FindObjectsOfType<GameManager>().Single());
        Assert.Single(Object.FindObjectsOfType<SoundManger>());
        Assert.Single(Object.FindObjectsOfType<CallJavaManager>());
    }
}
