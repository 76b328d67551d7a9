/*
 * Runs one play session, from setup through live counters to the game-over tally. Enabling or
 * restarting resets the counters, fuel and car choice and waits for the first tap, which starts
 * the score, distance and fuel coroutines and re-enables the car controllers. Pausing stores each
 * car's speed and then zeroes it, and resuming restores the speeds after a 5 second countdown.
 * Running out of fuel or getting stuck goes through GetRevived, which leads to a revive offer or
 * to GameOver. GameOver counts up score, coins and distance in turn, then saves and shows an ad,
 * all through the shared state behind US.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayRelated : MonoBehaviour
{
    /// <summary>
    /// Hub through which the code reaches game state (gm), sound (sm), saved data (svg), ads
    /// (unityAds) and its helper methods.
    /// </summary>
    public UniversalScript US;
    /// <summary>
    /// Pool of line objects reused round-robin, one per tap.
    /// </summary>
    public GameObject[] drawLines;
    public Text coinText;
    public Text scoreText;
    public Text distanceText;
    public Image fuelFillAmount;

    [Header("Panels To On/Off")]
    [Space(10)]
    public StartUpPanel startUpPanel;
    public PausedPanel pausedPanel;
    public RepairCarUI repairCarUI;
    public GetRevived getRevived;
    public GameOver gameOver;
    public StartUpPipePoint startUpPoint;

    [Header("Others")]
    [Space(10)]
    public GameObject[] obstacleBreakingParticles;
    public CarController[] carsControllers;
    public GameObject[] carsSmokes;

    //PANELS
    public GameObject fuelCoinAndScore_Panel;
    public GameObject instructionAtStartUpPanel;
    public GameObject resatarAndHomeOfGameOverPanel;
    public Text finalScoreText;
    public Text finalCoinsText;
    public Text finalDistanceText;
    public int finalScoreInt;
    public int finalCoinsNum;
    public int finalDistanceInt;

    [SerializeField] private GameObject threeTwoOneGo;
    [SerializeField] private GameObject dangerReddish;
    [SerializeField] SelfDeactivate[] drawLinesSelfDeactivates;
    [SerializeField] PlusOnesParent plusOne;
    [SerializeField] MovingObjectsWithCar movingObjects;

    /// <summary>
    /// Live run counters, zeroed by MakeCoinsDistanceScoreEtcZero; fillAmountOfFuel goes from 1
    /// down and mirrors the fuel image's fillAmount.
    /// </summary>
    [HideInInspector] public int currentScore;
    [HideInInspector] public int currentCoinNum;
    [HideInInspector] public int currentDistance;
    [HideInInspector] public float fillAmountOfFuel;

    /// <summary>
    /// Pool cursor for drawLines. It is incremented before use, so after a reset to 0 the first tap
    /// uses index 1; with 3 lines, taps use 1, 2, 0, 1.
    /// </summary>
    int drawLinesTrackingNum;
    int obsBrekingTracking;
    /// <summary>
    /// False until the first tap of a run; that tap hides the instruction and starts play.
    /// </summary>
    bool instructionDeactivated;
    /// <summary>
    /// Makes the low-fuel prompt fire once per tank; FullFuel clears it.
    /// </summary>
    bool informedAboutFuel;

    /// <summary>
    /// Snapshot of speeds taken when pausing and put back on resume.
    /// </summary>
    public float [] speedsOfCars;
    /// <summary>
    /// Speeds read in Start, before any speed-table change, and reapplied when a run begins.
    /// </summary>
    public float [] initialSpeedsOfCars;

    private void OnEnable()
    {
        // Also runs before Start on the first enable, so it must not rely on the speed arrays.
        CallOnGameStart();
    }

    void Start()
    {
        // Both arrays are indexed in parallel with carsControllers and must keep its length.
        speedsOfCars = new float[carsControllers.Length];
        initialSpeedsOfCars = new float[carsControllers.Length];

        StoreAllCarsInitialSpeed();
    }

    void Update()
    {
        DrawLine_byUpdate();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    /// <summary>
    /// Round-robin over the particle pool, with the same pre-increment as the draw lines: with 4
    /// particles the hits use 1, 2, 3, 0. A particle still playing is moved and reused.
    /// </summary>
    public void ActivateObsBreakingParticle(GameObject other)
    {
        obsBrekingTracking++;
        if(obsBrekingTracking > obstacleBreakingParticles.Length - 1)
        {
            obsBrekingTracking = 0;
        }
        obstacleBreakingParticles[obsBrekingTracking].transform.position = other.transform.position;
        obstacleBreakingParticles[obsBrekingTracking].SetActive(true);
    }

    public void FullFuelAmount()
    {
        FullFuel();
    }

    public void PauseGame()
    {
        if(US.gm.gamePlayingState == GameManager.GamePlayingState.gamePlaying && // not again while paused or counting down, which would store the stopped speeds
           (US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying ||
           US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce))
        {
           // Also reached from Escape in Update.
           pausedPanel.gameObject.SetActive(true);
           StopAllThingsForAnyPurpose();
           US.sm.PlayMainMenuSound();
        }
    }

    /// <summary>
    /// The gameResumed state blocks taps, pausing and the speed table during the countdown.
    /// </summary>
    public void ResumePausedGame()
    {
        pausedPanel.gameObject.SetActive(false);
        ActivateThreeTwoOneGo();
        StartCoroutine(ResumAfter_5_Secs());
        US.gm.gamePlayingState = GameManager.GamePlayingState.gameResumed;
    }

    /// <summary>
    /// Waits 5 seconds for the countdown, then restores the stored speeds and restarts the three
    /// named coroutines.
    /// </summary>
    IEnumerator ResumAfter_5_Secs()
    {
        yield return new WaitForSeconds(5);
        fuelCoinAndScore_Panel.SetActive(true);

        SetAllCarsStoredSpeedAtTempArray();
        StartIncreasinScore();
        StartIncreasinDistance();
        StartDecreasingFuel();

        US.gm.ChangeCarPlayingState(0);
        US.gm.gamePlayingState = GameManager.GamePlayingState.gamePlaying;
        US.sm.PlayGamePlayingSound();
        yield return null;
    }

    /// <summary>
    /// Sets gamePlaying, but CallOnGameStart has disabled the car controllers and shown the
    /// instruction, so nothing moves until the first tap.
    /// </summary>
    public void RestartGame()
    {
        CallOnGameStart();
        MakeCoinsDistanceScoreEtcZero();
        pausedPanel.gameObject.SetActive(false);
        gameOver.gameObject.SetActive(false);
        US.gm.gamePlayingState = GameManager.GamePlayingState.gamePlaying;
        instructionDeactivated = false;
        DeactivateAllDrawLines();
        StopCoroutOfDrawLines();
        ResetPositions();
    }

    /// <summary>
    /// Disabling this object stops its running coroutines. Positions are reset for the next entry.
    /// </summary>
    public void Home()
    {
        startUpPanel.gameObject.SetActive(true);
        gameObject.SetActive(false);

        US.gm.gamePlayingState = GameManager.GamePlayingState.atMainMenu;

        //DEACTIVATE ALL PANELS
        pausedPanel.gameObject.SetActive(false);
        instructionDeactivated = false;
        gameOver.gameObject.SetActive(false);

        DeactivateAllDrawLines();
        StopCoroutOfDrawLines();
        ToggleDangerReddish(false);
        ResetPositions();
    }

    /// <summary>
    /// Shows the repair offer after 3 seconds only if an ad is ready. ActivateRepairCarUI checks
    /// the car state again when it fires.
    /// </summary>
    public void InFormRepairCar()
    {
        if (US.unityAds.IsAdReady())
        {
            Invoke("ActivateRepairCarUI", 3);
        }
    }

    /// <summary>
    /// Shared end path for pausing plus running out of fuel or getting stuck. With an ad ready, the
    /// revive panel follows in 1 second; otherwise game over.
    /// </summary>
    public void GetRevived()
    {
        pausedPanel.gameObject.SetActive(false);

        DisableRepairCarUI();
        StopIncreasingScore();
        StopIncreasingDistance();
        StopAllThingsForAnyPurpose();
        if (US.unityAds.IsAdReady())
        {
            Invoke("ActivateGetRevived", 1);
        }
        else if (!US.unityAds.IsAdReady())
        {
            ActivateGameOver();
        }

        US.sm.PlayMainMenuSound();
    }

    /// <summary>
    /// Closes the repair prompt first; the game-over panel opens 1 second later.
    /// </summary>
    public void ActivateGameOver()
    {
        DisableRepairCarUI();
        Invoke("GameOver", 1);
    }

    public void ActivateThreeTwoOneGo()
    {
        threeTwoOneGo.SetActive(true);
    }

    public void ActivatePlusOne(Transform _transform)
    {
        plusOne.ActivatePlusOne(_transform);
    }

    /// <summary>
    /// Shows the red danger overlay for true and hides it for false.
    /// </summary>
    public void ToggleDangerReddish(bool _trueActivateFalseDeactivate)
    {
        if(_trueActivateFalseDeactivate)
        {
            dangerReddish.SetActive(true);
        }
        if (!_trueActivateFalseDeactivate)
        {
            dangerReddish.SetActive(false);
        }
    }

    /// <summary>
    /// Speeds are stored before the delayed zeroing; reversed, the snapshot would hold zeros and
    /// resume would leave the cars stopped. The gamePaused state also stops tap input and the speed
    /// table.
    /// </summary>
    public void StopAllThingsForAnyPurpose()
    {
        fuelCoinAndScore_Panel.SetActive(false);
        StoreAllCarsSpeedInAnTempArray();
        Invoke("SetAllCarSpeedsToZero", 0.2f);
        StopCoroutOfDrawLines();
        StopIncreasingScore();
        StopIncreasingDistance();
        StopDecreasingFuel();
        US.gm.gamePlayingState = GameManager.GamePlayingState.gamePaused;
    }

    /// <summary>
    /// Stops the fuel drain and the stuck checks, cancels pending prompts, then ends the run
    /// through GetRevived after 3 seconds.
    /// </summary>
    public void CarStucked()
    {
        US.gm.NotificationPanelActivate("Your Car Has Stuck.");
        US.gm.ChangeCarPlayingState(3);
        StopDecreasingFuel();
        StopCheckingFuel();
        DisableRepairCarUI();
        TogglePlayerCollidedCheck(false);
        Invoke("MakeGameOverEitherByFuelOverOrCarStuk", 3);
    }

    /// <summary>
    /// Toggling the pooled line off and back on restarts it, even if it was still active.
    /// </summary>
    private void DrawLine_byUpdate()
    {
        if (US.gm.gamePlayingState == GameManager.GamePlayingState.gamePlaying)
        {
            if (Input.GetMouseButtonDown(0))
            {
                drawLinesTrackingNum++;
                if (drawLinesTrackingNum > drawLines.Length - 1)
                {
                    drawLinesTrackingNum = 0;
                }
                drawLines[drawLinesTrackingNum].SetActive(false);
                drawLines[drawLinesTrackingNum].SetActive(true);

                CheckIfInstructionDeactivated();
            }
        }
    }

    /// <summary>
    /// Resets a run to the pre-tap state: controllers disabled, instruction shown, counters zeroed,
    /// tank full, smoke off, selected car shown. It also starts the once-per-second speed table.
    /// </summary>
    private void CallOnGameStart()
    {
        drawLinesTrackingNum = 0;
        fuelCoinAndScore_Panel.SetActive(false);
        instructionAtStartUpPanel.SetActive(true);
        EnableDisableCarControllersOfAllCar(false);
        informedAboutFuel = false;
        SetStartUpPoint(true);
        MakeCoinsDistanceScoreEtcZero();
        FullFuel();
        US.ForEachActivateDeactivate(carsSmokes, false);
        InvokeRepeating("IncreaseSpeedWithDistanceIncrement", 1, 1);
        US.gm.ChangeCarPlayingState(0);
        ActivateSpecifiedCarAndSetToMovingGameObjects();
    }

    /// <summary>
    /// Hides every car, then shows only the selected one and hands it to the moving-objects
    /// follower; carSelectedIndex must lie within carsControllers.
    /// </summary>
    private void ActivateSpecifiedCarAndSetToMovingGameObjects()
    {
        foreach (CarController cc in carsControllers)
        {
            cc.gameObject.SetActive(false);
            cc.transform.localRotation = Quaternion.identity;
        }

        carsControllers[US.gm.carSelectedIndex].gameObject.SetActive(true);
        movingObjects.player = carsControllers[US.gm.carSelectedIndex].gameObject;
    }

    public void IncreaseCoins()
    {
        currentCoinNum += 1;
        coinText.text = currentCoinNum.ToString();
    }

    /// <summary>
    /// Starting by name lets the matching StopCoroutine(string) stop the coroutine; the other
    /// start/stop pairs below rely on the same.
    /// </summary>
    private void StartIncreasinScore()
    {
        StartCoroutine("StartIncreasingScore_Enum");
    }
    private void StopIncreasingScore()
    {
        StopCoroutine("StartIncreasingScore_Enum");
    }

    private void StartIncreasinDistance()
    {
        StartCoroutine("StartIncreasingDistance_Enum");
    }
    private void StopIncreasingDistance()
    {
        StopCoroutine("StartIncreasingDistance_Enum");
    }

    private void StartDecreasingFuel()
    {
        StartCoroutine("StartDecreasingFuel_Enum");
    }
    private void StopDecreasingFuel()
    {
        StopCoroutine("StartDecreasingFuel_Enum");
    }

    private void StartCheckingFuel()
    {
        StartCoroutine("ShowRedGreenFuelLow_Indicator");
    }
    private void StopCheckingFuel()
    {
        StopCoroutine("ShowRedGreenFuelLow_Indicator");
    }

    /// <summary>
    /// Each fuel tick removes 0.001 every 0.1 s, so a full tank drops under 0.3 after about 70 s
    /// and under 0 after about 100 s. The low-fuel prompt fires once per tank because of
    /// informedAboutFuel.
    /// </summary>
    private void CheckIfFuelIsBeingEmpty()
    {
        if(fillAmountOfFuel < 0.3f && !informedAboutFuel)
        {
            informedAboutFuel = true;
            StartCheckingFuel();
            InformToGetFuel();
        }
        // Stopping the fuel drain here stops this method's only caller, so the out-of-fuel branch
        // does not repeat.
        if(fillAmountOfFuel < 0)
        {
            if(US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying ||
                US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce)
            {
                US.gm.NotificationPanelActivate("You Ran Out Of Fuel, Sorry.");
                StopDecreasingFuel();
                StopCheckingFuel();
                DisableRepairCarUI();
                Invoke("MakeGameOverEitherByFuelOverOrCarStuk", 3);
                US.gm.ChangeCarPlayingState(4);
            }
        }
    }

    private void MakeGameOverEitherByFuelOverOrCarStuk()
    {
        GetRevived();
    }

    /// <summary>
    /// The final score and distance texts are reset when their count-ups start; only the coin text
    /// is reset here.
    /// </summary>
    private void MakeCoinsDistanceScoreEtcZero()
    {
        currentScore = 0;
        currentCoinNum = 0;
        currentDistance = 0;
        scoreText.text = currentScore.ToString();
        coinText.text = currentCoinNum.ToString();
        finalCoinsText.text = "0";
        distanceText.text = currentDistance.ToString();
    }

    /// <summary>
    /// Acts only on the first tap of a run; the counters start 1 second later.
    /// </summary>
    private void CheckIfInstructionDeactivated()
    {
        if (!instructionDeactivated)
        {
            instructionAtStartUpPanel.SetActive(false);
            StartCoroutine(StartAfterInstructionComplete_Enum());
            instructionDeactivated = true;
            EnableDisableCarControllersOfAllCar(true);
            US.sm.PlayGamePlayingSound();
        }
    }

    /// <summary>
    /// The flag selects repair mode; InformToGetFuel sets it false for the fuel offer.
    /// </summary>
    private void ActivateRepairCarUI()
    {
        if(US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying || 
            US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce)
        {
            repairCarUI.trueRepairCarFalseGetFuel = true;
            repairCarUI.gameObject.SetActive(true);
        }
    }

    private void InformToGetFuel()
    {
        if (US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying ||
            US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce)
        {
            repairCarUI.trueRepairCarFalseGetFuel = false;
            repairCarUI.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Cancels any pending delayed show of either prompt, so a prompt scheduled earlier cannot
    /// appear after the run has ended.
    /// </summary>
    private void DisableRepairCarUI()
    {
        if (IsInvoking("ActivateRepairCarUI"))
        {
            CancelInvoke("ActivateRepairCarUI");
        }
        if (IsInvoking("InformToGetFuel"))
        {
            CancelInvoke("InformToGetFuel");
        }
        repairCarUI.gameObject.SetActive(false);
    }

    private void ActivateGetRevived()
    {
        getRevived.gameObject.SetActive(true);
    }

    /// <summary>
    /// Restart/Home stay hidden until the count-up chain ends; _DoubleCoins uses that panel's
    /// active state to tell how far the chain has got.
    /// </summary>
    private void GameOver()
    {
        gameOver.gameObject.SetActive(true);
        resatarAndHomeOfGameOverPanel.SetActive(false);
        ToggleDangerReddish(false);
        StartCoroutine("IncreaseScoreToDisplayInThePanel");
    }

    /// <summary>
    /// Puts every car, the camera (z -10) and the background back at the start.
    /// </summary>
    private void ResetPositions()
    {
        foreach (CarController cc in carsControllers)
        {
            cc.transform.localPosition = Vector3.zero;
            cc.transform.localRotation = Quaternion.identity;
        }
        movingObjects.camera.transform.position = new Vector3(0, 0, -10);
        movingObjects.background.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Adds the run's coins to the saved total on every call, which _DoubleCoins accounts for.
    /// </summary>
    private void SaveScoreCoinsEtc()
    {
        if (currentScore > US.svg.highScore)
        {
            US.svg.highScore = currentScore;
        }
        US.svg.coinsLeft += currentCoinNum;
        US.SaveLoadData();
    }

    /// <summary>
    /// Keeps each car's x but zeroes y and z, sets the start point to revive mode, and refills the
    /// tank.
    /// </summary>
    public void RepairCarAndKeepPlaying_byUnityAds()
    {
        ResumePausedGame();
        ToggleDangerReddish(false);
        SetStartUpPoint(false);
        foreach (CarController cc in carsControllers)
        {
            cc.transform.localPosition = new Vector3(cc.transform.localPosition.x, 0f,0f);
        }
        ActivateSpecifiedCarAndSetToMovingGameObjects();
        FullFuel();
        StopCoroutOfDrawLines();
        DeactivateAllDrawLines();
        US.ForEachActivateDeactivate(carsSmokes, false);
        US.gm.NotificationPanelActivate("Fuel Full, New Car, Keep Enjoying!");
    }

    public void DoubleCoins_byUnityAds()
    {
        Invoke("_DoubleCoins", 1);
    }
    /// <summary>
    /// With 10 coins after the count-up saved: subtract 10, double to 20, save adds 20, net +20.
    /// Before that save: subtract 20, save adds 20 (net 0), and the later save adds the doubled 20.
    /// </summary>
    private void _DoubleCoins()
    {
        US.svg.coinsLeft -= resatarAndHomeOfGameOverPanel.activeSelf ? currentCoinNum : 2 * currentCoinNum; // the count-up's save has added the coins, or adds them doubled when it ends
        currentCoinNum += currentCoinNum;
        US.sm.FuelFullSound();
        finalCoinsText.text = currentCoinNum.ToString();
        US.gm.NotificationPanelActivate("Congrats! Coin Doubled.");
        SaveScoreCoinsEtc();
        // Integer Random.Range excludes the maximum, so element 2 or 3 is shown.
        US.DeactivateAllAndActivateOnlyOneOfTheArray(gameOver.doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback,UnityEngine.Random.Range(2,4));
    }

    private void DeactivateAllDrawLines()
    {
        foreach (GameObject go in drawLines)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Only lines still active have a running coroutine to stop.
    /// </summary>
    private void StopCoroutOfDrawLines()
    {
        foreach (SelfDeactivate sd in drawLinesSelfDeactivates)
        {
            if(sd.gameObject.activeInHierarchy)
            {
                sd.StopCoroutine();
            }
        }
    }

    private void StoreAllCarsInitialSpeed()
    {
        for(int i = 0; i < carsControllers.Length; i++)
        {
            initialSpeedsOfCars[i] = carsControllers[i].speed;
        }
    }
    private void SetAllCarsInitialSpeeds()
    {
        for (int i = 0; i < carsControllers.Length; i++)
        {
            carsControllers[i].speed = initialSpeedsOfCars[i];
        }
    }
    private void SetAllCarSpeedsToZero()
    {
        foreach(CarController cc in carsControllers)
        {
            cc.speed = 0;
        }
    }

    public void StoreAllCarsSpeedInAnTempArray()
    {
        for (int i = 0; i < carsControllers.Length; i++)
        {
            speedsOfCars[i] = carsControllers[i].speed;
            Debug.Log("Speed Should Have Been Stored");
        }
    }

    private void SetAllCarsLocalPosToZero()
    {
        foreach (CarController cc in carsControllers)
        {
            cc.transform.localPosition = Vector3.zero;
        }
    }
    private void SetAllCarsStoredSpeedAtTempArray()
    {
        for (int i = 0; i < carsControllers.Length; i++)
        {
            carsControllers[i].speed = speedsOfCars[i];
        }
    }

    /// <summary>
    /// Turns every car's controller on for true and off for false.
    /// </summary>
    private void EnableDisableCarControllersOfAllCar(bool _trueEnableFalseDisable)
    {
        if(_trueEnableFalseDisable)
        {
            foreach (CarController cc in carsControllers)
            {
                cc.enabled = true;
            }
        }

        if (!_trueEnableFalseDisable)
        {
            foreach (CarController cc in carsControllers)
            {
                cc.enabled = false;
            }
        }
    }

    private void EnableCarCollision()
    {

    }

    /// <summary>
    /// Refills the tank, stops the red/green blink and re-arms the low-fuel prompt.
    /// </summary>
    private void FullFuel()
    {
        fillAmountOfFuel = 1;
        StopCheckingFuel();
        fuelFillAmount.fillAmount = 1;
        informedAboutFuel = false;
        fuelFillAmount.color = Color.green;
    }

    /// <summary>
    /// Turns the object off and on so it is enabled again with the new flag already set.
    /// </summary>
    private void SetStartUpPoint(bool _trueInitialPosFalseOnRevived)
    {
        startUpPoint.gameObject.SetActive(false);
        startUpPoint.trueStartUpPosFalseOnRevived =  _trueInitialPosFalseOnRevived;
        startUpPoint.gameObject.SetActive(true);
    }

    private void TogglePlayerCollidedCheck(bool _trueStartCheckingFalseStopChecking)
    {
        foreach (CarController cc in carsControllers)
        {
            cc.Toggle_CheckIfCarHasStuck(_trueStartCheckingFalseStopChecking);
        }
    }

    /// <summary>
    /// Runs once per second while playing; each row gives distance windows a speed for each of the
    /// five cars.
    /// </summary>
    private void IncreaseSpeedWithDistanceIncrement()
    {
        if (US.gm.gamePlayingState == GameManager.GamePlayingState.gamePlaying)
        {
            IncreaseSpeedWithDistanceIncrement_Root(10, 500, 600, 700, 800, 900);
            IncreaseSpeedWithDistanceIncrement_Root(20, 550, 650, 750, 850, 950);
            IncreaseSpeedWithDistanceIncrement_Root(30, 600, 700, 800, 900, 1000);
            IncreaseSpeedWithDistanceIncrement_Root(40, 650, 750, 850, 950, 1050);
            IncreaseSpeedWithDistanceIncrement_Root(50, 700, 800, 900, 1000, 1100);
            IncreaseSpeedWithDistanceIncrement_Root(60, 750, 850, 950, 1050, 1150);
            IncreaseSpeedWithDistanceIncrement_Root(70, 800, 900, 1000, 1100, 1200);
            IncreaseSpeedWithDistanceIncrement_Root(80, 850, 950, 1050, 1150, 1250);
            IncreaseSpeedWithDistanceIncrement_Root(90, 900, 1000, 1100, 1200, 1300);
            IncreaseSpeedWithDistanceIncrement_Root(100, 950, 1050, 1150, 1250, 1350);
            IncreaseSpeedWithDistanceIncrement_Root(110, 1000, 1100, 1200, 1300, 1400);
            IncreaseSpeedWithDistanceIncrement_Root(120, 1050, 1150, 1250, 1350, 1450);
            IncreaseSpeedWithDistanceIncrement_Root(130, 1100, 1200, 1300, 1400, 1500);
        }
    }

    /// <summary>
    /// Uses indexes 0 to 4, so at least five cars are needed. The window is exclusive: at distance
    /// 12 the row for 10 sets speeds 500 to 900, but at 10 or 15 nothing changes. Between windows
    /// the speeds are left as they are.
    /// </summary>
    private void IncreaseSpeedWithDistanceIncrement_Root(int _distanceCriteria,float car_1_Speed,float car_2_Speed,float car_3_Speed,float car_4_Speed,float car_5_Speed)
    {
        if (currentDistance > _distanceCriteria && currentDistance < (_distanceCriteria + 5))
        {
            carsControllers[0].speed = car_1_Speed;
            carsControllers[1].speed = car_2_Speed;
            carsControllers[2].speed = car_3_Speed;
            carsControllers[3].speed = car_4_Speed;
            carsControllers[4].speed = car_5_Speed;
        }
    }

    /// <summary>
    /// Delayed start after the first tap: shows the HUD and restores the initial speeds before the
    /// counters run.
    /// </summary>
    IEnumerator StartAfterInstructionComplete_Enum()
    {
        yield return new WaitForSeconds(1f);
        fuelCoinAndScore_Panel.SetActive(true);
        EnableDisableCarControllersOfAllCar(true);
        SetAllCarsInitialSpeeds();
        StartIncreasinScore();
        StartIncreasinDistance();
        StartDecreasingFuel();
        yield return null;
    }

    /// <summary>
    /// After 1 second, score rises by 1 every 0.1 s, about 10 per second.
    /// </summary>
    IEnumerator StartIncreasingScore_Enum()
    {
        yield return new WaitForSeconds(1f);
        while (true)
        {
            currentScore += 1;
            scoreText.text = currentScore.ToString();
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Distance rises by 1 every 2 seconds, so each speed window of 11 to 14 lasts about 8 seconds.
    /// </summary>
    IEnumerator StartIncreasingDistance_Enum()
    {
        yield return new WaitForSeconds(1f);
        while (true)
        {
            currentDistance += 1;
            distanceText.text = currentDistance.ToString();
            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Lowers fuel and updates the gauge, then checks the thresholds on every tick.
    /// </summary>
    IEnumerator StartDecreasingFuel_Enum()
    {
        yield return new WaitForSeconds(1f);
        while (true)
        {
            fillAmountOfFuel -= 0.001f;
            fuelFillAmount.fillAmount = fillAmountOfFuel;
            CheckIfFuelIsBeingEmpty();
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Blinks the gauge red then green, each for 0.5 s, until stopped.
    /// </summary>
    IEnumerator ShowRedGreenFuelLow_Indicator()
    {
        yield return new WaitForSeconds(1f);
        bool colorIsRed = false;
        while (true)
        {
            if (!colorIsRed)
            {
                fuelFillAmount.color = Color.red;
                yield return new WaitForSeconds(0.5f);
                colorIsRed = true;
            }

            if (colorIsRed)
            {
                fuelFillAmount.color = Color.green;
                yield return new WaitForSeconds(0.5f);
                colorIsRed = false;
            }
        }
    }

    /// <summary>
    /// Scores over 100 count up in about 25 frames: 1000 uses steps of 40. Scores of 100 or less go
    /// up 1 per frame.
    /// </summary>
    IEnumerator IncreaseScoreToDisplayInThePanel()
    {
        yield return new WaitForSeconds(0.1f);
        finalScoreText.text = "0";
        int tempInt = 0;

        int rate = 1;
        if (currentScore > 100)
        {
            rate = (currentScore / 25);
        }

            while (tempInt < currentScore)
            {
                tempInt = Math.Min(tempInt + rate, currentScore); // the last step stops at the score
                finalScoreText.text = tempInt.ToString();
                yield return new WaitForEndOfFrame();
            }
        
        currentScore = tempInt;
        StartCoroutine("IncreaseCoinsToDisplayInThePanel");
        yield return null;
    }
    /// <summary>
    /// Counts coins up by 1 per frame, then starts the distance count-up.
    /// </summary>
    IEnumerator IncreaseCoinsToDisplayInThePanel()
    {
        yield return new WaitForSeconds(0.1f);
        finalCoinsText.text = "0";
        int tempInt = 0;

        int rate = 1;

        while (tempInt < currentCoinNum)
        {
            tempInt += rate;
            finalCoinsText.text = tempInt.ToString();
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine("IncreaseDistanceToDisplayInThePanel");
        yield return null;
    }

    /// <summary>
    /// Last link of the chain: saves, then shows Restart/Home and an ad.
    /// </summary>
    IEnumerator IncreaseDistanceToDisplayInThePanel()
    {
        yield return new WaitForSeconds(0.1f);
        finalDistanceText.text = "0";
        int tempInt = 0;

        int rate = 1;

        while (tempInt < currentDistance)
        {
            tempInt += rate;
            finalDistanceText.text = tempInt.ToString();
            yield return new WaitForEndOfFrame();
        }
        SaveScoreCoinsEtc();
        resatarAndHomeOfGameOverPanel.SetActive(true);
        US.unityAds.ShowAd();
        yield return null;
    }
}
