/*
 * Builds the game's whole scene in code and returns its root, which is left inactive for the
 * caller to load. Make creates each object with its name, parent, local position, tag and active
 * flag. Scripts are added to the new objects and their references are filled in: public fields are
 * set directly, and private ones through Wire by reflection. Recycled pieces come from Pool as
 * numbered, inactive copies under "Pools". Sprites, audio clips and other art are blank objects
 * from Art that carry only a name. One UniversalScript is given to nearly every script and gets
 * its own references near the end, once all of them exist.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds in code the one scene the scripts expect (shared/scene.md): every object a script
    /// references, with the components it uses, wired as the inspector would, under a root built
    /// inactive. Art is a blank placeholder with a name.
    /// </summary>
    public static class SceneBuilder
    {
        public static GameObject Build()
        {
            var root = new GameObject("Scene");
            // Made inactive before anything is added, so no object below counts as active in the
            // hierarchy while its references are still being filled in.
            root.SetActive(false);
            Transform world = root.transform;

            GameObject saveData = Make("SaveData", world);
            var svg = saveData.AddComponent<SavingGameData>();
            // Save defaults: music, sound effects and vibration on, with slider values 50, 50 and
            // 20, the same values the settings sliders start with further down.
            svg.musicIsOn = svg.sfxIsOn = svg.vibrationIsOn = true;
            svg.musicSliderValue = 50;
            svg.sfxSliderValue = 50;
            svg.vibrationSliderValue = 20;
            var iapManager = saveData.AddComponent<IAPManager>();

            GameObject universal = Make("UniversalScript", world);
            var us = universal.AddComponent<UniversalScript>();
            var bsf = universal.AddComponent<ButtonAndPanelFunctions>();
            var gm = Make("GameManager", world).AddComponent<GameManager>();

            GameObject sound = Make("Sound", world);
            var sm = sound.AddComponent<SoundMusicAndVibToggle>();
            // Each audio source gets its own child object under "Sound".
            AudioSource Source(string name) => Make(name, sound.transform).AddComponent<AudioSource>();
            AudioSource bgAudio = Source("BgAudio"), soundCanChange = Source("SoundCanChange"), soundCantChange = Source("SoundCantChange");
            // Only the background source gets a clip here; the effect clips are set on the toggle
            // script at the end of Build.
            bgAudio.clip = Art<AudioClip>("Music");

            var unityAds = Make("UnityAds", world).AddComponent<UnityAds>();
            // Placed at z -10 and tagged MainCamera.
            GameObject mainCamera = Make("Main Camera", world, 0, 0, -10, tag: "MainCamera");
            mainCamera.AddComponent<Camera>();
            var cameraShake = mainCamera.AddComponent<CameraShake>();
            GameObject background = Make("Background", world);

            GameObject moving = Make("MovingObjects", world);
            var movingObjects = moving.AddComponent<MovingObjectsWithCar>();
            // Both spawn points sit at x 10 under MovingObjects.
            var instantiator = Make("Instantiator", moving.transform, 10).AddComponent<Instantiator>();
            var bgInstantiator = Make("BgInstantiator", moving.transform, 10).AddComponent<Instantiator>();
            // Only the main instantiator is flagged; the background one keeps the default false,
            // and that flag decides each recycler's name and kind below.
            instantiator.normalPlanetBackgroundPlanet = true;
            foreach (Instantiator each in new[] { instantiator, bgInstantiator })
            {
                // The flag picks the name, "Resseter" for the main instantiator and "BgResseter"
                // for the background one. Both recyclers sit at x -14, 24 units behind the spawn
                // points.
                GameObject recycler = Make(each.normalPlanetBackgroundPlanet ? "Resseter" : "BgResseter", moving.transform, -14);
                // Tall, and wide enough to take back everything the car has passed, however far a move jumps.
                recycler.AddComponent<Collider2D>().size = new Vector2(16, 40);
                var resseter = recycler.AddComponent<Resseter>();
                resseter.US = us;
                // Each recycler knows the transform of its own instantiator and whether it handles
                // normal or background planets, matching that instantiator's flag.
                resseter.instantiator = each.transform;
                resseter.normalPlanetTrueBgPlanetFalse = each.normalPlanetBackgroundPlanet;
                each.US = us;
            }

            GameObject resetCarPosHere = Make("ResetCarPosHere", world);
            // The revive point is a child of ResetCarPosHere at local (-4.5, -1), the same offset
            // as the start point, which sits at (-4.5, -1) in the world.
            GameObject onRevivedPoint = Make("OnRevivedPoint", resetCarPosHere.transform, -4.5f, -1);
            GameObject startUpPointObject = Make("StartUpPoint", world, -4.5f, -1);
            var startUpPoint = startUpPointObject.AddComponent<StartUpPipePoint>();
            // The start point's own first position is given as the same (-4.5, -1).
            Wire(startUpPoint, "initialPos", new Vector3(-4.5f, -1, 0));
            Wire(startUpPoint, "onRevived", onRevivedPoint.transform);
            // A flat 2 by 0.5 trigger area marks the start point.
            startUpPointObject.AddComponent<Collider2D>().size = new Vector2(2, 0.5f);

            GameObject carsParent = Make("Cars", world, -4.5f);
            // Indexed by car: Car1 starts with speed 500 and each next car adds 50, up to 700 for
            // Car5.
            float[] initialSpeeds = { 500, 550, 600, 650, 700 };
            var cars = new CarController[5];
            var carRenderers = new SpriteRenderer[5];
            var wheelRenderers = new SpriteRenderer[10];
            var smokes = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                // Each car is tagged Player and gets a renderer, a collider and two wheel joints
                // that its controller drives.
                GameObject car = Make($"Car{i + 1}", carsParent.transform, tag: "Player");
                cars[i] = car.AddComponent<CarController>();
                cars[i].US = us;
                cars[i].speed = initialSpeeds[i];
                carRenderers[i] = car.AddComponent<SpriteRenderer>();
                car.AddComponent<Collider2D>();
                cars[i].wheelJoints = new[] { car.AddComponent<WheelJoint2D>(), car.AddComponent<WheelJoint2D>() };
                // Wheel renderers sit two per car in one flat array: car i uses slots 2i and 2i+1,
                // so Car3 (i = 2) uses slots 4 and 5. The two wheels sit at local x -0.3 and 0.3,
                // both 0.4 below the car.
                wheelRenderers[2 * i] = Make($"Car{i + 1}Wheel1", car.transform, -0.3f, -0.4f).AddComponent<SpriteRenderer>();
                wheelRenderers[2 * i + 1] = Make($"Car{i + 1}Wheel2", car.transform, 0.3f, -0.4f).AddComponent<SpriteRenderer>();
                // Smoke starts hidden under each car; the controller shows the selected car's
                // smoke after its first crash.
                smokes[i] = Make($"Car{i + 1}Smoke", car.transform, active: false);
            }

            Transform pools = Make("Pools", world).transform;
            // Makes count copies named name1, name2 and so on, each inactive and tagged, with
            // components from the given action. Five copies unless count is passed, so "Rock"
            // gives Rock1 to Rock5.
            GameObject[] Pool(string name, string tag, Action<GameObject> addComponents, int count = 5) =>
                Enumerable.Range(1, count).Select(n =>
                {
                    GameObject pooled = Make($"{name}{n}", pools, active: false, tag: tag);
                    addComponents(pooled);
                    return pooled;
                }).ToArray();
            // The tags Obstacles, Coin and FuelPack are the ones the car controller checks when it
            // touches something, so a pooled piece is recognised only by these strings.
            gm.planetsAndRocks = Pool("Rock", "Obstacles", rock =>
            {
                rock.AddComponent<PlanetsAndRocks>().US = us;
                rock.AddComponent<RocksRotation>().US = us;
                rock.AddComponent<SpriteRenderer>();
                rock.AddComponent<Collider2D>();
            });
            gm.planetsAndRocksInBg = Pool("BgPlanet", "BackPlanets", planet =>
            {
                planet.AddComponent<PlanetsAndRocksInBackground>();
                planet.AddComponent<SpriteRenderer>();
                planet.AddComponent<Collider2D>();
            });
            gm.coins = Pool("Coin", "Coin", coin => coin.AddComponent<Collider2D>());
            gm.coinSets = Pool("CoinSet", "CoinSet", coinSet => coinSet.AddComponent<Collider2D>());
            gm.fuelPacks = Pool("FuelPack", "FuelPack", fuelPack =>
            {
                fuelPack.AddComponent<FuelPack>().US = us;
                fuelPack.AddComponent<Collider2D>();
            });
            // Three break particles, each turning itself off one second after it is shown.
            GameObject[] particles = Pool("ObstacleBreakingParticle", "Untagged", particle => SelfDeactivating(particle, 1), 3);
            // Five drawing lines directly under the scene root. Each has a renderer, an edge
            // collider and the drawing script, and turns itself off three seconds after it is
            // shown.
            GameObject[] drawLines = Enumerable.Range(1, 5).Select(n =>
            {
                GameObject line = Make($"DrawLine{n}", world, active: false);
                line.AddComponent<LineRenderer>();
                line.AddComponent<EdgeCollider2D>();
                line.AddComponent<DrawLineWithCollider>();
                SelfDeactivating(line, 3);
                return line;
            }).ToArray();

            // UI objects are created with a RectTransform, which the canvas cast near the end
            // relies on.
            GameObject canvas = Make("Canvas", world, ui: true);
            Transform startUpObject = Make("StartUpPanel", canvas.transform, ui: true).transform;
            var startUpPanel = startUpObject.gameObject.AddComponent<StartUpPanel>();
            // Both text fields are private on the panel, so they are set through Wire.
            Wire(startUpPanel, "highScoreText", TextOn("HighScoreText", startUpObject));
            Wire(startUpPanel, "coinsLeftText", TextOn("CoinsLeftText", startUpObject));
            GameObject playButton = Make("PlayButton", startUpObject, ui: true);
            // The button's animation name must equal the clip added on the next line,
            // "ButtonPress", lasting 0.3 seconds.
            playButton.AddComponent<OnClickAnimation>().animationName = "ButtonPress";
            playButton.AddComponent<Animation>().AddClip("ButtonPress", 0.3f);

            // Starts hidden under the start-up panel, like the other menu panels made below it.
            GameObject chooseCarsPanel = Make("ChooseCarsPanel", startUpObject, ui: true, active: false);
            var chooseCars = chooseCarsPanel.AddComponent<ChooseCars>();
            Transform chooser = chooseCarsPanel.transform;
            chooseCars.US = us;
            chooseCars.playOrBuyText = TextOn("PlayOrBuyText", chooser);
            chooseCars.priceText = TextOn("PriceText", chooser);
            chooseCars.lockIcon = ImageOn("LockIcon", chooser);
            chooseCars.speedImg = ImageOn("SpeedBar", chooser);
            chooseCars.accelerationImg = ImageOn("AccelerationBar", chooser);
            chooseCars.engineImg = ImageOn("EngineBar", chooser);
            // Five car images, CarImage1 to CarImage5. The cars array holds their objects, and
            // each image gets a child CarImageNWheels image for its wheels, so all three arrays
            // are indexed alike.
            chooseCars.carsImage = Enumerable.Range(1, 5).Select(n => ImageOn($"CarImage{n}", chooser)).ToArray();
            chooseCars.cars = chooseCars.carsImage.Select(image => image.gameObject).ToArray();
            chooseCars.carsWheels = chooseCars.carsImage.Select(image => ImageOn(image.name + "Wheels", image.transform)).ToArray();
            // Seven wheel sprites, Wheel1 to Wheel7.
            chooseCars.wheesSprites = Enumerable.Range(1, 7).Select(n => Art<Sprite>($"Wheel{n}")).ToArray();
            // The chooser gets the in-game car and wheel renderers, so what is picked here changes
            // the cars in play; the same flat wheel layout applies.
            chooseCars.gamePlayCars = carRenderers;
            chooseCars.gamePlayCarWheels = wheelRenderers;
            // Five car colours and five wheel colours to choose from.
            chooseCars.carColorsOptions = new[] { Color.red, Color.blue, Color.green, new Color(1, 0.92f, 0.016f), Color.white };
            chooseCars.wheelsColorsOptions = new[] { Color.black, new Color(0.5f, 0.5f, 0.5f), Color.white, new Color(1, 0.5f, 0), new Color(0.5f, 0, 0.5f) };
            chooseCars.carWheelsParticle = Make("CarWheelsParticle", chooser, ui: true, active: false);

            GameObject moreGamesPanel = Make("MoreGamesPanel", startUpObject, ui: true, active: false);
            var ownGameAds = moreGamesPanel.AddComponent<DisplayRandomOwnGameAds>();
            Wire(ownGameAds, "oneGameAd", ImageOn("OwnGameAd", moreGamesPanel.transform));
            // Three ad sprites and three link strings, paired by index.
            Wire(ownGameAds, "gamesAdOptionsSprites", Enumerable.Range(1, 3).Select(n => Art<Sprite>($"OwnGame{n}")).ToArray());
            Wire(ownGameAds, "correspondingLinksOfGames", Enumerable.Range(1, 3)
                .Select(n => $"https://play.google.com/store/apps/details?id=com.examplestudio.game{n}").ToArray());

            GameObject instructionPanel = Make("InstructionPanel", startUpObject, ui: true, active: false);
            GameObject aboutDevelopersPanel = Make("AboutDevelopersPanel", startUpObject, ui: true, active: false);
            aboutDevelopersPanel.AddComponent<SocialMedia>();
            GameObject settingsPanel = Make("SettingsPanel", startUpObject, ui: true, active: false);
            // Each slider is a child of the settings panel. Its value is set before the Sliders
            // script is added, and that script is told which of the three settings it controls.
            Slider SliderOn(string name, Sliders.SliderType type, float value)
            {
                GameObject sliderObject = Make(name, settingsPanel.transform, ui: true);
                var slider = sliderObject.AddComponent<Slider>();
                slider.value = value;
                var sliders = sliderObject.AddComponent<Sliders>();
                sliders.US = us;
                sliders.sliderType = type;
                return slider;
            }
            // Each slider field takes an array, here of one slider.
            Wire(sm, "musicSlider", new[] { SliderOn("MusicSlider", Sliders.SliderType.musicSlider, 50) });
            Wire(sm, "sfxSlider", new[] { SliderOn("SfxSlider", Sliders.SliderType.sfxSlider, 50) });
            Wire(sm, "vibrationSlider", new[] { SliderOn("VibrationSlider", Sliders.SliderType.vibrationSlider, 20) });
            foreach (string kind in new[] { "music", "sfx", "vibration" })
            {
                // Turns "music" into the object name "MusicCrossSign", while the field wired is
                // "musicCrossSign"; the same holds for sfx and vibration. Each cross sign starts
                // hidden.
                string name = char.ToUpper(kind[0]) + kind.Substring(1) + "CrossSign";
                Wire(sm, kind + "CrossSign", new[] { Make(name, settingsPanel.transform, ui: true, active: false) });
            }
            GameObject sureToQuitPanel = Make("SureToQuitPanel", startUpObject, ui: true, active: false);
            GameObject challengeFriendsPanel = Make("ChallengeFriendsPanel", startUpObject, ui: true, active: false);

            GameObject sayHiToDeveloper = Make("SayHiToDeveloper", startUpObject, ui: true, active: false);
            var sayHiToDev = sayHiToDeveloper.AddComponent<SayHiToDev>();
            sayHiToDev.talkWithDevButton = Make("TalkWithDevButton", sayHiToDeveloper.transform, ui: true, active: false);
            sayHiToDev.sayHiToDevPanel = Make("SayHiToDevPanel", sayHiToDeveloper.transform, ui: true, active: false);
            // The panel's clip and the animation name the script plays are both "SayHiToDev",
            // lasting one second.
            sayHiToDev.sayHiToDevPanel.AddComponent<Animation>().AddClip("SayHiToDev", 1);
            sayHiToDev.talkWithDevAnimName = "SayHiToDev";
            sayHiToDev.sayHiToDevText = Make("SayHiToDevText", sayHiToDeveloper.transform, ui: true, active: false);

            // The start-up panel is wired only here, once every panel it switches between exists.
            startUpPanel.US = us;
            startUpPanel.startUpPanel = startUpObject.gameObject;
            startUpPanel.chooseCarsPanel = chooseCarsPanel;
            startUpPanel.moreGamesPanel = moreGamesPanel;
            startUpPanel.instructionPanel = instructionPanel;
            startUpPanel.aboutDevelopersPanel = aboutDevelopersPanel;
            startUpPanel.settingsPanel = settingsPanel;
            startUpPanel.sureToQuitPanel = sureToQuitPanel;
            startUpPanel.challengeFriendsPanel = challengeFriendsPanel;
            startUpPanel.sayHiToDeveloper = sayHiToDeveloper;
            startUpPanel.carWheelsParticle = chooseCars.carWheelsParticle;

            // The in-game UI starts hidden and is handed to the start-up panel, which holds both
            // its own panel and this one.
            GameObject gamePlay = Make("GamePlayRelated", canvas.transform, ui: true, active: false);
            startUpPanel.gamePlayRelated = gamePlay;
            var gpr = gamePlay.AddComponent<GamePlayRelated>();
            Transform play = gamePlay.transform;
            gpr.US = us;
            gpr.fuelCoinAndScore_Panel = Make("FuelCoinAndScorePanel", play, ui: true);
            Transform hud = gpr.fuelCoinAndScore_Panel.transform;
            gpr.coinText = TextOn("CoinText", hud);
            gpr.scoreText = TextOn("ScoreText", hud);
            // The score text gets a font scaler with ratio 20.
            gpr.scoreText.gameObject.AddComponent<ScaleFont>().ratio = 20;
            gpr.distanceText = TextOn("DistanceText", hud);
            gpr.fuelFillAmount = ImageOn("FuelFill", hud);
            gpr.instructionAtStartUpPanel = Make("InstructionAtStartUpPanel", play, ui: true);
            // The countdown text starts hidden and is wired to GamePlayRelated as its GameObject,
            // not as its Text.
            Text threeTwoOneGo = TextOn("ThreeTwoOneGo", play, active: false);
            threeTwoOneGo.gameObject.AddComponent<ThreeTwoOneGo>();
            Wire(gpr, "threeTwoOneGo", threeTwoOneGo.gameObject);
            Wire(gpr, "dangerReddish", Make("DangerReddish", play, ui: true, active: false));
            gpr.pausedPanel = Make("PausedPanel", play, ui: true, active: false).AddComponent<PausedPanel>();

            GameObject repairCarObject = Make("RepairCarUI", play, ui: true, active: false);
            gpr.repairCarUI = repairCarObject.AddComponent<RepairCarUI>();
            gpr.repairCarUI.US = us;
            // The repair offer holds two children, one to repair the car and one to get fuel.
            Wire(gpr.repairCarUI, "repairCar", Make("RepairCar", repairCarObject.transform, ui: true));
            Wire(gpr.repairCarUI, "getFuel", Make("GetFuel", repairCarObject.transform, ui: true));

            GameObject getRevivedObject = Make("GetRevived", play, ui: true, active: false);
            gpr.getRevived = getRevivedObject.AddComponent<GetRevived>();
            gpr.getRevived.US = us;
            // Motivating texts are an array field, here of one text.
            Wire(gpr.getRevived, "motivatingText", new[] { TextOn("MotivatingText", getRevivedObject.transform) });
            Wire(gpr.getRevived, "messageText", TextOn("MessageText", getRevivedObject.transform));

            GameObject gameOverObject = Make("GameOver", play, ui: true, active: false);
            Transform over = gameOverObject.transform;
            gpr.gameOver = gameOverObject.AddComponent<GameOver>();
            gpr.gameOver.US = us;
            // Four hidden boxes in the order the field's name lists them: double coins, share high
            // score, rate the game, send feedback.
            gpr.gameOver.doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback = new[] { "DoubleCoinsBox", "ShareHighScoreBox", "RateTheGameBox", "SendFeedbackBox" }
                .Select(name => Make(name, over, ui: true, active: false)).ToArray();
            gpr.finalScoreText = TextOn("FinalScoreText", over);
            gpr.finalCoinsText = TextOn("FinalCoinsText", over);
            gpr.finalDistanceText = TextOn("FinalDistanceText", over);
            gpr.resatarAndHomeOfGameOverPanel = Make("RestartAndHome", over, ui: true, active: false);
            // Only a component is added to the game-over word; nothing else references it.
            TextOn("GameOverWord", over).gameObject.AddComponent<MotivatingText>();

            GameObject plusOnes = Make("PlusOnes", play, ui: true);
            var plusOnesParent = plusOnes.AddComponent<PlusOnesParent>();
            Wire(gpr, "plusOne", plusOnesParent);
            // Three pop-ups that each turn themselves off one second after being shown; the parent
            // script gets them as GameObjects.
            Wire(plusOnesParent, "plusOnes", Enumerable.Range(1, 3)
                .Select(n => SelfDeactivating(Make($"PlusOne{n}", plusOnes.transform, ui: true, active: false), 1).gameObject).ToArray());

            gpr.drawLines = drawLines;
            // Holds each line's own self-deactivating component, so it is indexed like drawLines.
            Wire(gpr, "drawLinesSelfDeactivates", drawLines.Select(line => line.GetComponent<SelfDeactivate>()).ToArray());
            gpr.startUpPanel = startUpPanel;
            gpr.startUpPoint = startUpPoint;
            gpr.obstacleBreakingParticles = particles;
            gpr.carsControllers = cars;
            gpr.carsSmokes = smokes;
            Wire(gpr, "movingObjects", movingObjects);

            GameObject notificationPanel = Make("NotificationPanel", canvas.transform, ui: true, active: false);
            // The notification panel hides itself two seconds after it is shown.
            SelfDeactivating(notificationPanel, 2);

            // The canvas was made with ui set, so its transform is a RectTransform and the cast
            // holds.
            us.rootBgAsAReference = (RectTransform)canvas.transform;
            us.gm = gm;
            us.bsf = bsf;
            us.svg = svg;
            us.sm = sm;
            us.iapManager = iapManager;
            us.unityAds = unityAds;

            // The notification text is created here, as a child of the notification panel.
            gm.notificationPanel = notificationPanel;
            gm.notificationText = TextOn("NotificationText", notificationPanel.transform);
            gm.cameraShake = cameraShake;
            gm.gamePlayRelated = gpr;
            gm.instantiator = instantiator;
            gm.resetCarPosHere = resetCarPosHere;

            sm.US = us;
            unityAds.US = us;
            Wire(sm, "bgAudio", bgAudio);
            Wire(sm, "soundCanChange", soundCanChange);
            Wire(sm, "soundCantChange", soundCantChange);
            foreach (string clip in new[] { "clickSound", "obstacleExploding", "carAndObstacleExploding", "coinCollected", "fuelFull" })
            {
                // Each field name with its first letter raised is the clip's name, so "clickSound"
                // gets a clip named "ClickSound".
                Wire(sm, clip, Art<AudioClip>(char.ToUpper(clip[0]) + clip.Substring(1)));
            }
            movingObjects.US = us;
            // The camera is passed as its GameObject, with the background object alongside it.
            movingObjects.camera = mainCamera;
            movingObjects.background = background;
            return root;
        }

        static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0,
            bool active = true, string tag = null, bool ui = false)
        {
            // A UI object gets a RectTransform from the start instead of a plain Transform.
            GameObject made = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            made.transform.SetParent(parent);
            // Set after parenting, so x, y and z are offsets from the parent; Car1, for one, sits
            // at world x -4.5 through its parent.
            made.transform.localPosition = new Vector3(x, y, z);
            // Without a tag the object keeps the one it was created with.
            made.tag = tag ?? made.tag;
            // Set last; an active child still counts as inactive in the hierarchy while any
            // parent, or the root, is off.
            made.SetActive(active);
            return made;
        }

        /// <summary>
        /// Text objects are always UI objects, active unless told otherwise.
        /// </summary>
        static Text TextOn(string name, Transform parent, bool active = true) =>
            Make(name, parent, ui: true, active: active).AddComponent<Text>();

        /// <summary>
        /// Image objects are always active UI objects.
        /// </summary>
        static Image ImageOn(string name, Transform parent) => Make(name, parent, ui: true).AddComponent<Image>();

        static SelfDeactivate SelfDeactivating(GameObject gameObject, float seconds)
        {
            // Adds the component and sets how many seconds after being shown the object turns
            // itself off.
            var selfDeactivate = gameObject.AddComponent<SelfDeactivate>();
            selfDeactivate.deactivateAfterThisMuchSeconds = seconds;
            return selfDeactivate;
        }

        /// <summary>
        /// A blank object of the asked type whose only content is its name; that name is what
        /// snapshots print for a sprite.
        /// </summary>
        static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

        /// <summary>Sets a field as the inspector does, private [SerializeField] ones too.</summary>
        static void Wire(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, value);
    }
}
