/*
 * Plays the driving game through the GameTest helpers, from the first tap through drawing,
 * spawning, pickups, crashes, fuel, revives, pausing, game over, rewarded ads and the store. Meet
 * makes the car encounter a named object to trigger its pickup or crash. Play exposes score,
 * distance and fuel so a test can force a state, and GM gives the live pools and state enums.
 * Output text is matched for "+Name" and "-Name" entries, UI readings and sound, ad, vibrate and
 * url lines, while SaveFile shows what was persisted. Calling Start again, optionally without ads
 * or with a seed, resets the game partway through a test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    GameManager GM => US.gm;

    /// <summary>
    /// The car stays disabled until the first tap hides the start instruction. Moving the car
    /// forward raises the music pitch from 0.6 to 1, with the wheel motors at 500. One second later
    /// the score reads 6, the distance 1 and fuel is about 0.994.
    /// </summary>
    [Fact]
    public void Job07_PlayStartsOnTheFirstTapThenTheHudCountsAndSpeedsStepUp()
    {
        string opened = Run("wait 1", "StartUpPanel.Play_ofSTartUpPanel", "wait 0.3");
        Assert.Contains("-StartUpPanel", opened);
        Assert.Contains("+GamePlayRelated", opened);
        Assert.False(Get<CarController>("Car1").enabled);
        Assert.Contains("-InstructionAtStartUpPanel", Run("tap 960 540"));
        Assert.True(Get<CarController>("Car1").enabled);
        Assert.Contains("+FuelCoinAndScorePanel", Run("wait 1"));
        Assert.Equal(0.6f, Get<AudioSource>("BgAudio").pitch);
        Run("wait 0.5", "move Car1 -3 0");
        Assert.Equal(1f, Get<AudioSource>("BgAudio").pitch);
        Assert.Equal(500, Get<CarController>("Car1").wheelJoints[0].motor.motorSpeed);
        string counted = Run("wait 1");
        Assert.Contains("ScoreText: 6", counted);
        Assert.Contains("DistanceText: 1", counted);
        Assert.Equal(0.994f, Play.fillAmountOfFuel, 3);

        // Forcing the distance to 11 crosses a speed step, after which Car2 must run at 600.
        Play.currentDistance = 11;
        Run("wait 1");
        Assert.Equal(600, Get<CarController>("Car2").speed);
    }

    [Fact]
    public void Job08_EachPressDrawsTheNextLineAlongThePointer()
    {
        // Draw points are screen pixels mapped at 108 pixels per world unit from the first point:
        // (1176-960)/108 = 2 and (648-540)/108 = 1. The line renderer and the edge collider get
        // the same points, and the line is removed between 2.9 and 3.1 s.
        StartPlaying();
        Assert.Contains("+DrawLine3", Run("draw 960 540 1068 540 1176 648"));
        var line = Get<LineRenderer>("DrawLine3");
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 1, 0) },
            Enumerable.Range(0, line.positionCount).Select(line.GetPosition));
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 1) }, Get<EdgeCollider2D>("DrawLine3").points);
        Assert.DoesNotContain("-DrawLine3", Run("wait 2.9"));
        Assert.Contains("-DrawLine3", Run("wait 0.2"));
    }

    [Fact]
    public void Job09_ThingsSpawnAheadAtAFreeSpotAndRecyclersTakeThemBack()
    {
        StartPlaying();
        // Moving the car to -3.5 and waiting lets the spawner run. Every active object in the
        // front pools must sit between x 10 and 11, and every background object at z 1.
        Run("move Car1 -3.5 0", "wait 2");
        GameObject[] ahead = GM.planetsAndRocks.Concat(GM.coins).Concat(GM.coinSets).Concat(GM.fuelPacks).Where(o => o.activeSelf).ToArray();
        Assert.NotEmpty(ahead);
        Assert.All(ahead, o => Assert.InRange(o.transform.position.x, 10, 11));
        GameObject[] behind = GM.planetsAndRocksInBg.Where(o => o.activeSelf).ToArray();
        Assert.NotEmpty(behind);
        Assert.All(behind, o => Assert.Equal(1, o.transform.position.z));

        // Rocks get a scale between 0.9 and 2.5 and a non-zero rotation. Pushing a rock to x -12
        // deactivates it and parks it at (11, 0, 1), and background objects are recycled the same
        // way.
        GameObject rock = GM.planetsAndRocks.First(o => o.activeSelf);
        Assert.InRange(rock.transform.localScale.x, 0.9f, 2.5f);
        Assert.NotEqual(0, rock.transform.rotation.eulerAngles.z);
        Assert.Contains($"-{rock.name}", Run($"move {rock.name} -12 0"));
        Assert.Equal(new Vector3(11, 0, 1), rock.transform.position);
        Assert.Contains($"-{behind[0].name}", Run($"move {behind[0].name} -12 0"));
    }

    [Fact]
    public void Job09_NothingSpawnsWhereEverySpotIsTaken()
    {
        // Every pool is cleared, then four coins are placed at x 10 with y = -4 + 3i, that is -4,
        // -1, 2 and 5, filling every spawn spot. After 3 s no other object may have been
        // activated.
        Run("wait 0.1");
        GameObject[] pools = GM.planetsAndRocks.Concat(GM.planetsAndRocksInBg).Concat(GM.coins).Concat(GM.coinSets).Concat(GM.fuelPacks).ToArray();
        foreach (GameObject o in pools)
        {
            o.SetActive(false);
        }
        for (int i = 0; i < 4; i++)
        {
            GM.coins[i].SetActive(true);
            GM.coins[i].transform.position = new Vector3(10, -4 + 3 * i, 0);
        }
        Run("wait 3");
        Assert.Equal(GM.coins.Take(4), pools.Where(o => o.activeSelf));
    }

    [Fact]
    public void Job09_AFullPoolIsSkippedInsteadOfSearchedForever()
    {
        // With both rock pools fully active the spawner has no free object. Running three seconds
        // on another thread and requiring it to end within 20 s fails if the search never stops.
        foreach (GameObject o in GM.planetsAndRocks.Concat(GM.planetsAndRocksInBg))
        {
            o.SetActive(true);
        }
        var waited = System.Threading.Tasks.Task.Run(() => Run("wait 3"));
        Assert.True(waited.Wait(20000));
    }

    [Fact]
    public void Job10_CameraBackgroundAndResetPointFollowTheCar()
    {
        // The background is raised to y 1 before play, and it keeps that height while following.
        // With the car at x 3, the camera, background and reset point all sit at x 7.5, and the
        // camera stays at z -10.
        Run("move Background 0 1");
        StartPlaying();
        Run("move Car1 3 0");
        Assert.Equal(new Vector3(7.5f, 0, -10), game.Find("Main Camera").transform.position);
        Assert.Equal(new Vector3(7.5f, 1, 0), game.Find("Background").transform.position);
        Assert.Equal(7.5f, game.Find("ResetCarPosHere").transform.localPosition.x);
    }

    [Fact]
    public void Job11_CoinCountsPopsSoundsAndIsRecycled()
    {
        // Collecting a coin counts it, shows a +1 popup, plays a sound and moves the coin to the
        // Instantiator's x for reuse.
        StartPlaying();
        string met = Meet("Coin1");
        Assert.Contains("CoinText: 1", met);
        Assert.Contains("+PlusOne2", met);
        Assert.Contains("sound: play CoinCollected", met);
        Assert.Contains("-Coin1", met);
        Assert.Equal(game.Find("Instantiator").transform.position.x, game.Find("Coin1").transform.position.x);
    }

    [Fact]
    public void Job12_FuelPackFillsTheTank()
    {
        // Starting from 0.2 fuel and a red bar, a fuel pack must fill both the tank and the bar to
        // 1 and turn the bar green.
        StartPlaying();
        Play.fillAmountOfFuel = 0.2f;
        Get<Image>("FuelFill").color = Color.red;
        string met = Meet("FuelPack1");
        Assert.Equal(1, Play.fillAmountOfFuel);
        Assert.Equal(1, Get<Image>("FuelFill").fillAmount);
        Assert.Equal(Color.green, Get<Image>("FuelFill").color);
        Assert.Contains("sound: play FuelFull", met);
        Assert.Contains("-FuelPack1", met);
    }

    [Fact]
    public void Job13_FirstRockBreaksAndOffersRepairSecondOffersRevive()
    {
        // The vibration length in the first crash depends on this slider value; 33.3 must yield a
        // 66 ms vibrate.
        US.svg.vibrationSliderValue = 33.3f;
        StartPlaying();
        string first = Meet("Rock1");
        foreach (string shown in new[] { "+ObstacleBreakingParticle2", "sound: play ObstacleExploding", "vibrate: 66 ms", "+DangerReddish", "+Car1Smoke", "-Rock1" })
        {
            Assert.Contains(shown, first);
        }
        // The crash shakes the camera away from (1, 0, -10). By 2.9 s it is back at x 1, y 0, and
        // the repair offer appears at 3 s.
        Assert.NotEqual(new Vector3(1, 0, -10), game.Find("Main Camera").transform.position);
        Assert.DoesNotContain("+RepairCarUI", Run("wait 2.9"));
        Assert.Equal(1, game.Find("Main Camera").transform.position.x, 4);
        Assert.Equal(0, game.Find("Main Camera").transform.position.y, 4);
        Assert.Contains("+RepairCarUI", Run("wait 0.1"));

        // A second rock counts as a double collision: the repair offer is withdrawn, a larger
        // explosion plays, and a revive offer follows after 1 s. A third rock in that state makes
        // no sound.
        string second = Meet("Rock2");
        Assert.Contains("sound: play CarAndObstacleExploding", second);
        Assert.Contains("+ObstacleBreakingParticle3", second);
        Assert.Contains("-RepairCarUI", second);
        Assert.Equal(GameManager.CarPlayingState.collidedTwice, GM.carPlayingState);
        Assert.Contains("+GetRevived", Run("wait 1"));
        Assert.DoesNotContain("sound", Meet("Rock3"));
    }

    [Fact]
    public void Job13_WithNoAdReadyARockOffersNoRepairAndTheSecondEndsTheGame()
    {
        // With ads unsupported the first crash offers no repair, and the second crash leads to
        // game over instead of a revive offer.
        Start(adsSupported: false);
        StartPlaying();
        Meet("Rock1");
        Assert.DoesNotContain("+RepairCarUI", Run("wait 3"));
        Meet("Rock2");
        string over = Run("wait 1");
        Assert.DoesNotContain("+GetRevived", over);
        Assert.Contains("+GameOver", over);
    }

    [Fact]
    public void Job14_CarThatStopsAdvancingIsStuck()
    {
        // Standing still after play starts counts as stuck within 2 s, and the revive offer comes
        // 4 s later.
        StartPlaying();
        Assert.Contains("NotificationText: Your Car Has Stuck.", Run("wait 2"));
        Assert.Equal(GameManager.CarPlayingState.carHasStuck, GM.carPlayingState);
        Assert.Contains("+GetRevived", Run("wait 4"));
    }

    [Fact]
    public void Job15_LowFuelOffersFuelAndBlinksThenRunningOutEndsTheRun()
    {
        StartPlaying();
        // At 0.3 fuel the repair UI opens in get-fuel mode, hiding its RepairCar button. A second
        // later the bar is red, and after moving it is green again. Fuel of 0.0005 runs out within
        // 0.2 s and leads to a revive offer 4 s later.
        Run("move Car1 -3 0");
        Play.fillAmountOfFuel = 0.3f;
        string low = Run("wait 1");
        Assert.Contains("+RepairCarUI", low);
        Assert.Contains("-RepairCar", low);
        Assert.False(Get<RepairCarUI>("RepairCarUI").trueRepairCarFalseGetFuel);
        Run("wait 1");
        Assert.Equal(Color.red, Get<Image>("FuelFill").color);
        Run("wait 0.5", "move Car1 -2 0");
        Assert.Equal(Color.green, Get<Image>("FuelFill").color);

        Play.fillAmountOfFuel = 0.0005f;
        Assert.Contains("NotificationText: You Ran Out Of Fuel, Sorry.", Run("wait 0.2"));
        Assert.Equal(GameManager.CarPlayingState.fuelOver, GM.carPlayingState);
        Assert.Contains("+GetRevived", Run("wait 4"));
    }

    [Fact]
    public void Job16_RepairByAdRefillsAndResumesAfterTheCountdown()
    {
        // Closing the repair offer with the cross does not block later offers, since dropping fuel
        // to 0.25 reopens it. Repairing shows a rewarded ad, refills fuel, clears the crash
        // effects and pauses behind a countdown. After 5 s play resumes normally at speed 500.
        StartPlaying();
        Meet("Rock1");
        Assert.Contains("-RepairCarUI", Run("wait 3", "RepairCarUI.CrossButton"));
        Play.fillAmountOfFuel = 0.25f;
        Assert.Contains("+RepairCarUI", Run("wait 0.2"));
        string repaired = Run("RepairCarUI.RepairCar");
        foreach (string shown in new[] { "ad: rewardedVideo shown", "-RepairCarUI", "NotificationText: Fuel Full, New Car, Keep Enjoying!", "+ThreeTwoOneGo", "-DangerReddish", "-Car1Smoke", "-FuelCoinAndScorePanel" })
        {
            Assert.Contains(shown, repaired);
        }
        Assert.Equal(1, Play.fillAmountOfFuel);
        Assert.Equal(GameManager.GamePlayingState.gamePaused, GM.gamePlayingState);
        string resumed = Run("wait 5");
        Assert.Contains("+FuelCoinAndScorePanel", resumed);
        Assert.Contains("-ThreeTwoOneGo", resumed);
        Assert.Equal(GameManager.GamePlayingState.gamePlaying, GM.gamePlayingState);
        Assert.Equal(GameManager.CarPlayingState.normalPlaying, GM.carPlayingState);
        Assert.Equal(500, Get<CarController>("Car1").speed);
    }

    [Fact]
    public void Job17_ReviveOkRepairsAndNoEndsTheGame()
    {
        // Accepting a revive behaves like a repair. After the 5 s countdown, two more rocks bring
        // the offer back, and declining it shows game over a second later.
        StartPlaying();
        Meet("Rock1");
        Meet("Rock2");
        string offered = Run("wait 1");
        Assert.Contains("MessageText: Don't Worry Get Revived And Keep Playing", offered);
        Assert.Contains("+GetRevived", offered);
        string ok = Run("GetRevived.GetRevived_Ok");
        Assert.Contains("-GetRevived", ok);
        Assert.Contains("NotificationText: Fuel Full, New Car, Keep Enjoying!", ok);

        Run("wait 5");
        Meet("Rock3");
        Meet("Rock4");
        Run("wait 1");
        Assert.Contains("-GetRevived", Run("GetRevived.GetRevived_No"));
        Assert.Contains("+GameOver", Run("wait 1"));
    }

    [Fact]
    public void Job17_EverySixMotivatingWordsShowOverManyRevives()
    {
        // Each show of the revive panel re-rolls its message, and sixty rolls must produce exactly
        // six different texts.
        Run("wait 1", "StartUpPanel.Play_ofSTartUpPanel", "wait 0.3");
        GameObject revived = game.Find("GetRevived");
        var words = Enumerable.Range(0, 60).Select(_ =>
        {
            revived.SetActive(true);
            revived.SetActive(false);
            return Get<Text>("MotivatingText").text;
        }).Distinct();
        Assert.Equal(6, words.Count());
    }

    [Fact]
    public void Job18_PauseStopsAndResumeRestartAndHomeWork()
    {
        // Back pauses the game: the car stops, the pitch drops to 0.6 and the score text is not
        // updated. Resume starts a countdown during which back does not pause. After 4 s the game
        // is playing at speed 500 and the score updates again.
        StartPlaying();
        string paused = Run("back", "wait 0.2");
        Assert.Contains("+PausedPanel", paused);
        Assert.Contains("-FuelCoinAndScorePanel", paused);
        Assert.Equal(GameManager.GamePlayingState.gamePaused, GM.gamePlayingState);
        Assert.Equal(0, Get<CarController>("Car1").speed);
        Assert.Equal(0.6f, Get<AudioSource>("BgAudio").pitch);
        string score = Get<Text>("ScoreText").text;
        Assert.DoesNotContain("ScoreText", Run("wait 1", "back"));

        Assert.Contains("+ThreeTwoOneGo", Run("GamePlayRelated.ResumePausedGame"));
        Assert.DoesNotContain("+PausedPanel", Run("wait 1", "back"));
        Run("wait 4");
        Assert.Equal(GameManager.GamePlayingState.gamePlaying, GM.gamePlayingState);
        Assert.Equal(500, Get<CarController>("Car1").speed);
        Assert.Contains("ScoreText: ", Run("wait 1.5"));

        // Restart resets the score and shows the start instruction, while Home returns to the
        // menu.
        string restarted = Run("GamePlayRelated.RestartGame");
        Assert.Contains("ScoreText: 0", restarted);
        Assert.Contains("+InstructionAtStartUpPanel", restarted);
        string home = Run("GamePlayRelated.Home");
        Assert.Contains("+StartUpPanel", home);
        Assert.Contains("-GamePlayRelated", home);
    }

    [Fact]
    public void Job18_PauseIsAllowedAfterOneHitButRefusedOnceStuckOrOutOfFuel()
    {
        // Pausing is still allowed after a single hit, but not once the car is stuck after 2 s
        // standing still or is out of fuel. Each case uses a fresh Start.
        StartPlaying();
        Meet("Rock1");
        Assert.Contains("+PausedPanel", Run("back"));

        Start();
        StartPlaying();
        Run("wait 2");
        Assert.DoesNotContain("+PausedPanel", Run("back"));

        Start();
        StartPlaying();
        Play.fillAmountOfFuel = 0.0005f;
        Run("move Car1 -3 0", "wait 1");
        Assert.DoesNotContain("+PausedPanel", Run("back"));
    }

    [Fact]
    public void Job19_GameOverCountsUpSavesAndOffersDoubleCoins()
    {
        // A coin and two crashes lead to game over once the revive is declined. The forced score
        // of 160 becomes the saved high score and the one coin is saved. With an ad available the
        // double-coins box shows.
        StartPlaying();
        Meet("Coin1");
        Meet("Rock1");
        Meet("Rock2");
        int score = Play.currentScore = 160;
        Run("wait 1", "GetRevived.GetRevived_No");
        string over = Run("wait 4");
        Assert.Contains("+GameOver", over);
        Assert.Contains("+DoubleCoinsBox", over);
        Assert.Contains($"FinalScoreText: {score}", over);
        Assert.Contains("FinalCoinsText: 1", over);
        Assert.Contains("+RestartAndHome", over);
        Assert.Contains($"\"highScore\":{score}", SaveFile);
        Assert.Contains("\"coinsLeft\":1", SaveFile);
    }

    [Fact]
    public void Job19_WithoutAnAdTheBoxIsShareOnANewHighScoreElseRateOrFeedback()
    {
        // Without ads the game-over box depends on the score. Beating the stored high score offers
        // sharing, while an unbeaten stored 1000 offers rating or feedback, and either one passes.
        Start(adsSupported: false);
        StartPlaying();
        Run("move Car1 -3 0", "wait 1", "GamePlayRelated.ActivateGameOver");
        Assert.Contains("+ShareHighScoreBox", Run("wait 1"));

        Run("GamePlayRelated.RestartGame", "tap 960 540", "wait 1.5");
        US.svg.highScore = 1000;
        string over = Run("GamePlayRelated.ActivateGameOver", "wait 1");
        Assert.DoesNotContain("+ShareHighScoreBox", over);
        Assert.True(over.Contains("+RateTheGameBox") || over.Contains("+SendFeedbackBox"));
    }

    [Fact]
    public void Job20_DoubleCoinsAfterTheAd()
    {
        // Two coins doubled by the rewarded ad give 4, which must be both the shown total and the
        // saved coinsLeft.
        StartPlaying();
        Meet("Coin1");
        Meet("Coin2");
        Run("GamePlayRelated.ActivateGameOver", "wait 3");
        Assert.Contains("ad: rewardedVideo shown", Run("GameOver.DoubleCoins"));
        string doubled = Run("wait 1");
        Assert.Contains("FinalCoinsText: 4", doubled);
        Assert.Contains("NotificationText: Congrats! Coin Doubled.", doubled);
        Assert.Contains("-DoubleCoinsBox", doubled);
        Assert.Contains($"\"coinsLeft\":{US.svg.coinsLeft}", SaveFile);
        Assert.Equal(4, US.svg.coinsLeft);
    }

    [Fact]
    public void Job20_RewardGoesByTheRewardTypeSet()
    {
        // The reward follows rewardType: none shows the ad with no notification, and doubleCoins
        // shows the doubling message.
        StartPlaying();
        US.unityAds.rewardType = UnityAds.RewardType.none;
        string nothing = Run("UnityAds.ShowRewardedAd", "wait 1");
        Assert.Contains("ad: rewardedVideo shown", nothing);
        Assert.DoesNotContain("Notification", nothing);
        US.unityAds.rewardType = UnityAds.RewardType.doubleCoins;
        Assert.Contains("NotificationText: Congrats! Coin Doubled.", Run("UnityAds.ShowRewardedAd", "wait 1"));
    }

    [Fact]
    public void Job21_TheStoreRefusesAndOnlyACompletedPurchaseRemovesAds()
    {
        // The store declines the purchase and logs the failure, leaving ads on, and ShowAd then
        // shows an ad on 3 to 20 of 30 calls. A completed purchase of the ads-removed product
        // saves adsRemovedOrPurchased as true, after which no ad is shown.
        string refused = Run("IAPManager.BuyAdsRemoved");
        Assert.Contains("store: purchase of adsremoved declined", refused);
        Assert.Contains("log: OnPurchaseFailed: FAIL. Product: 'adsremoved', PurchaseFailureReason: PaymentDeclined", refused);
        Assert.False(US.svg.adsRemovedPurchased);
        int shown = Enumerable.Range(0, 30).Count(_ => Run("UnityAds.ShowAd").Contains("ad: shown"));
        Assert.InRange(shown, 3, 20);

        var product = new Product(new ProductDefinition(IAPManager.PRODUCT_ADS_REMOVED, ProductType.NonConsumable), true);
        US.iapManager.ProcessPurchase(new PurchaseEventArgs(product));
        Assert.Contains("\"adsRemovedOrPurchased\":true", SaveFile);
        Assert.DoesNotContain("ad: shown", string.Concat(Enumerable.Range(0, 30).Select(_ => Run("UnityAds.ShowAd"))));
    }

    [Fact]
    public void Job26_StartPointGoesToItsStartThenToTheRevivePointAndClearsRocks()
    {
        // The start point moved to (3, 3) beforehand is set to (-4.5, -1, 0) when play starts.
        // After the car is placed at x 0 and repaired, the point moves to (1, -1, 0), and a rock
        // placed on it is removed.
        Run("move StartUpPoint 3 3");
        StartPlaying();
        Assert.Equal(new Vector3(-4.5f, -1, 0), game.Find("StartUpPoint").transform.position);
        Run("move Car1 0 0");
        Meet("Rock1");
        Run("wait 3", "RepairCarUI.RepairCar");
        Assert.Equal(new Vector3(1, -1, 0), game.Find("StartUpPoint").transform.position);
        game.Find("Rock3").SetActive(true);
        Assert.Contains("-Rock3", Run("move Rock3 1 -1"));
    }
}
