/*
 * Drives the start menu through the GameTest helpers. Each test feeds Run a sequence of commands
 * (waits, method calls, taps, slider moves and back presses), then checks the text it returns and
 * live objects fetched with Get. The returned text is matched for "+Name" and "-Name" entries
 * around panels and for "Field: value" readings of UI texts. SaveFile is read to check what
 * reached disk. Time only moves through "wait" commands, so timing checks split a delay into a
 * part just before its threshold and a part just after it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Job01_StartShowsTheMenuAndPlaysMenuMusicAfterOneSecond()
    {
        // A fresh save already holds a zero high score before any command runs, and the menu later
        // shows that same value.
        Assert.Contains("\"highScore\":0", SaveFile);
        // 0.9 s is just under the one-second music delay, so this output must still lack the play
        // entry; the next 0.1 s crosses the threshold.
        string shown = Run("wait 0.9");
        Assert.DoesNotContain("sound: play Music", shown);
        Assert.Contains("sound: play Music (pitch 0.6)", Run("wait 0.1"));
        Assert.Contains("HighScoreText: 0", shown);
        Assert.Contains("CoinsLeftText: 0", shown);
        Assert.Contains("+ChooseCarsPanel", shown);
        Assert.Contains("PlayOrBuyText: PLAY", shown);
        Assert.Contains("PriceText: 000", shown);
    }

    [Fact]
    public void Job02_ChooserStepsAndWrapsCarsThenWheelsAndColoursEither()
    {
        // Waiting one second lets the menu finish its delayed start before the chooser is stepped.
        Run("wait 1");
        // Stepping back from the first car wraps to the last one, image 5, priced 1200 and locked,
        // so the lock icon is red and the button reads BUY. Stepping forward twice returns to the
        // free first car and then reaches the 300 car.
        string last = Run("ChooseCars.PreviousCarOrWheel");
        Assert.Contains("PriceText: 1200", last);
        Assert.Contains("PlayOrBuyText: BUY", last);
        Assert.Contains("+CarImage5", last);
        Assert.Equal(Color.red, Get<Image>("LockIcon").color);
        Assert.Equal(0.9f, Get<Image>("EngineBar").fillAmount);
        Assert.Contains("PriceText: 000", Run("ChooseCars.NextCarOrWheel"));
        Assert.Contains("PriceText: 300", Run("ChooseCars.NextCarOrWheel"));

        // In wheel mode Next prints no price and advances the wheel sprite instead. With index w
        // read before the step, the expected name is Wheel((w+1)%7+1): index 0 expects Wheel2, and
        // index 6 wraps to Wheel1.
        Run("ChooseCars.SetCarOrWheelIcon 1");
        int wheel = US.gm.wheelSelectedIndex;
        Assert.DoesNotContain("PriceText", Run("ChooseCars.NextCarOrWheel"));
        Assert.Equal($"Wheel{(wheel + 1) % 7 + 1}", Get<SpriteRenderer>("Car3Wheel2").sprite.name);
        // In wheel mode, colour option 3 tints only the wheels image and leaves the car body
        // alone. After switching back to car mode, option 1 paints the body blue while the wheels
        // keep the earlier tint.
        Run("ChooseCars.SetSpecificColors 3");
        Assert.Equal(new Color(1, 0.5f, 0), Get<Image>("CarImage1Wheels").color);
        Assert.NotEqual(new Color(1, 0.5f, 0), Get<SpriteRenderer>("Car1").color);

        Run("ChooseCars.SetCarOrWheelIcon 0", "ChooseCars.SetSpecificColors 1");
        Assert.Equal(Color.blue, Get<SpriteRenderer>("Car1").color);
        Assert.Equal(new Color(1, 0.5f, 0), Get<SpriteRenderer>("Car1Wheel1").color);
    }

    [Fact]
    public void Job03_BuyingTakesTheExactPriceAndOneCoinShortChangesNothing()
    {
        // 499 is one coin under the price of the car two steps ahead. The purchase must therefore
        // be refused, and neither the coins nor the purchase flag may change.
        US.svg.coinsLeft = 499;
        Run("wait 1", "ChooseCars.NextCarOrWheel", "ChooseCars.NextCarOrWheel");
        Assert.Contains("NotificationText: You Have Insufficient Coins To Buy This Car.",
            Run("StartUpPanel.Play_ofSTartUpPanel", "wait 0.3"));
        Assert.Equal(499, US.svg.coinsLeft);
        Assert.False(US.svg.car_3_purchased);

        // With exactly 500 coins the purchase goes through and leaves 0. The flag is saved and the
        // button turns back to PLAY, so a further press starts a game instead of buying again.
        US.svg.coinsLeft = 500;
        string bought = Run("StartUpPanel.Play_ofSTartUpPanel", "wait 0.3");
        Assert.Contains("NotificationText: Congrats! You Unloacked The Car.", bought);
        Assert.Contains("CoinsLeftText: 0", bought);
        Assert.Contains("PlayOrBuyText: PLAY", bought);
        Assert.Contains("\"car_3_purchased\":true", SaveFile);
        Assert.Contains("+GamePlayRelated", Run("StartUpPanel.Play_ofSTartUpPanel", "wait 0.3"));
    }

    [Fact]
    public void Job04_MenuPanelsOpenOneAtATimeAndQuitAsks()
    {
        // The ad image's sprite name ends in a number after the OwnGame prefix; for example,
        // OwnGame3 gives 3. The link that opens must end in that same number.
        Run("wait 1");
        string more = Run("StartUpPanel.More_Games", "wait 0.3");
        Assert.Contains("+MoreGamesPanel", more);
        Assert.Contains("-ChooseCarsPanel", more);
        int ad = int.Parse(Get<Image>("OwnGameAd").sprite.name.Substring("OwnGame".Length));
        Assert.Contains($"url: https://play.google.com/store/apps/details?id=com.examplestudio.game{ad}",
            Run("DisplayRandomOwnGameAds.OpenCorrespondingGameLink"));
        // Each menu button opens its panel after 0.3 s. Opening About while Settings is up hides
        // Settings, so only one panel shows at a time.
        Assert.Contains("+InstructionPanel", Run("StartUpPanel.Instruction_HowToPlay", "wait 0.3"));
        Assert.Contains("+SettingsPanel", Run("StartUpPanel.Settings", "wait 0.3"));
        string about = Run("StartUpPanel.AboutDeveloper", "wait 0.3");
        Assert.Contains("+AboutDevelopersPanel", about);
        Assert.Contains("-SettingsPanel", about);
        Assert.Contains("+ChallengeFriendsPanel", Run("StartUpPanel.ChallengeFriends", "wait 0.3"));
        // Quit first asks for confirmation. No hides the question, while Yes writes quit to the
        // output and sets the host's quit request.
        Assert.Contains("+SureToQuitPanel", Run("StartUpPanel.Quit_ofStartUpPanel", "wait 0.3"));
        Assert.Contains("-SureToQuitPanel", Run("StartUpPanel.SureToQuit_No", "wait 0.3"));
        Assert.Contains("quit", Run("StartUpPanel.SureToQuit_Yes"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Job05_GreetingRunsItsSteps()
    {
        // Seed 3 is a seed whose roll starts the greeting. The waits then walk its schedule:
        // greeting at 0.1 s, button at 0.2 s, panel and animation at 1.2 s, text at 3.2 s, text
        // hidden at 7.2 s, button hidden at 11.2 s and greeting hidden at 12.2 s.
        Start(seed: 3);
        Assert.Contains("+SayHiToDeveloper", Run("wait 0.1"));
        Assert.Contains("+TalkWithDevButton", Run("wait 0.1"));
        var animation = Get<Animation>("SayHiToDevPanel");
        Assert.Contains("+SayHiToDevPanel", Run("wait 1"));
        Assert.True(animation.IsPlaying("SayHiToDev"));
        Assert.Contains("+SayHiToDevText", Run("wait 2"));
        // When the text hides, the panel animation is set to run backwards: speed -1, starting
        // from its full length.
        Assert.Contains("-SayHiToDevText", Run("wait 4"));
        Assert.Equal(-1, animation["SayHiToDev"].speed);
        Assert.Equal(animation["SayHiToDev"].length, animation["SayHiToDev"].time);
        Assert.Contains("-TalkWithDevButton", Run("wait 4"));
        Assert.Contains("-SayHiToDeveloper", Run("wait 1"));
    }

    [Fact]
    public void Job05_GreetingRunsOnAboutOneStartInThree()
    {
        // Thirty seeded starts should greet about ten times for a one-in-three chance. The range 4
        // to 16 allows for spread but still fails if the greeting always or never runs.
        int greeted = Enumerable.Range(1, 30).Count(seed =>
        {
            Start(seed);
            return Run("wait 0.2").Contains("+SayHiToDeveloper");
        });
        Assert.InRange(greeted, 4, 16);
    }

    [Fact]
    public void Job06_SettingsToggleLaterAndSlidersSetVolumes()
    {
        // 1.1 s lets the music start before it is toggled.
        Run("wait 1.1", "StartUpPanel.Settings", "wait 0.3");
        // The toggle updates the cross sign, the music and the slider at once. The saved musicIsOn
        // flag only flips after 0.1 s, so it is still true right after the call.
        string off = Run("SoundMusicAndVibToggle.Toggle_Music");
        Assert.Contains("+MusicCrossSign", off);
        Assert.Contains("sound: pause Music", off);
        Assert.False(Get<Slider>("MusicSlider").interactable);
        Assert.True(US.svg.musicIsOn);
        Run("wait 0.1");
        Assert.False(US.svg.musicIsOn);
        Assert.Contains("sound: unpause Music", Run("SoundMusicAndVibToggle.Toggle_Music", "wait 0.1"));
        Assert.True(US.svg.musicIsOn);

        // Slider values run from 0 to 100 and become a volume fraction, so 80 gives 0.8 on the
        // sound source.
        Run("slide SfxSlider 80");
        Assert.Equal(80, US.svg.sfxSliderValue);
        Assert.Equal(0.8f, Get<AudioSource>("SoundCantChange").volume);

        // Once SFX and vibration are off, the coin sound and vibrate calls must add nothing to the
        // output.
        Run("SoundMusicAndVibToggle.Toggle_SFX", "SoundMusicAndVibToggle.Toggle_Vibration", "wait 0.1");
        Assert.False(US.svg.sfxIsOn);
        Assert.False(US.svg.vibrationIsOn);
        Assert.Equal("", Run("SoundMusicAndVibToggle.CoinCollectedSound", "SoundMusicAndVibToggle.Vibrate"));
    }

    [Fact]
    public void Job22_SavedDataIsReadBackAndAMalformedFileIsIgnored()
    {
        // Values saved before a restart must come back into the menu texts.
        US.svg.highScore = 42;
        US.svg.coinsLeft = 7;
        US.svg.SaveData();
        Start();
        string shown = Run("wait 1");
        Assert.Contains("HighScoreText: 42", shown);
        Assert.Contains("CoinsLeftText: 7", shown);

        // A truncated JSON file cannot be parsed. Start falls back to defaults and rewrites the
        // file, so the high score shows 0 and the music slider value is saved as 50.
        File.WriteAllText(Path.Combine(folder, "DataFile.dat"), "{\"highScore\": 4");
        Start();
        Assert.Contains("HighScoreText: 0", Run("wait 1"));
        Assert.Contains("\"musicSliderValue\":50", SaveFile);
    }

    [Fact]
    public void Job23_SharesAndLinksOpen()
    {
        // The challenge message carries the current high score, so setting 77 shows up in its
        // text.
        US.svg.highScore = 77;
        string share = Run("UniversalScript.ShareGameNormal");
        Assert.Contains("android: startActivity setAction(ACTION_SEND) setType(text/plain) putExtra(EXTRA_SUBJECT, Neon Run) putExtra(EXTRA_TEXT, Get this", share);
        Assert.Contains("putExtra(EXTRA_TEXT, Hi, I Bet You, You Can't Beat My High Score 77 In This Game.", Run("UniversalScript.ShareAndChallenge"));
        // The feedback mail is URL-encoded, with slash as %2f, line breaks as %0a and spaces as
        // %20. HttpUtility.UrlEncode writes spaces in the device model as +, so the expected text
        // swaps them for %20.
        string mail = Run("UniversalScript.FeeedbackEmail");
        Assert.Contains("url: mailto:feedback@galaxydrawrun.example?subject=Feedback%2fSuggestion%0aGALAXY%20DRAW%20RUN%0a&body=Please%20Enter", mail);
        Assert.Contains("Model%3a%20" + System.Web.HttpUtility.UrlEncode(SystemInfo.deviceModel).Replace("+", "%20"), mail);
        Assert.Contains("url: https://example.com/a", Run("UniversalScript.OpenURL https://example.com/a"));

        // The social buttons live on the About panel, so that panel is opened first.
        Run("wait 1", "StartUpPanel.AboutDeveloper", "wait 0.3");
        Assert.Contains("url: https://play.google.com/store/apps/developer?id=Example+Studio", Run("SocialMedia.More_Games"));
        Assert.Contains("url: https://play.google.com/store/apps/details?id=com.examplestudio.teeterpro3d", Run("SocialMedia.Rate_the_Game"));
        Assert.Contains("url: https://www.facebook.com/examplestudio", Run("SocialMedia.FB_LikePage"));
        Assert.Contains("url: https://plus.google.com/", Run("SocialMedia.GooglePlus_LikePage"));
        Assert.Contains("putExtra(EXTRA_SUBJECT, Math Run)", Run("SocialMedia.ShareTheGame"));
        Assert.Contains("url: mailto:feedback@examplestudio.example?subject=FEEDBACK%2fSUGGESTION&body=", Run("SocialMedia.FeeedbackEmail"));
    }

    [Fact]
    public void Job24_BackTwiceWithinAFractionOfASecondQuitsTheMenu()
    {
        // Two back presses half a second apart are too slow to quit, while two presses with no
        // wait between them quit.
        Run("wait 1");
        Assert.DoesNotContain("quit", Run("back", "wait 0.5", "back", "wait 0.5"));
        Assert.False(Host.QuitRequested);
        Assert.Contains("quit", Run("back", "back"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Job25_NotificationShowsAndHidesAfterItsDelay()
    {
        // The notification stays up for 2 s: it is still shown after 1.9 s and hidden once another
        // 0.1 s passes.
        string shown = Run("GameManager.NotificationPanelActivate Hello there");
        Assert.Contains("+NotificationPanel", shown);
        Assert.Contains("NotificationText: Hello there", shown);
        Assert.DoesNotContain("-NotificationPanel", Run("wait 1.9"));
        Assert.Contains("-NotificationPanel", Run("wait 0.1"));
    }
}
