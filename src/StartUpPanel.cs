/*
 * Runs the main menu. On enable it waits 0.1 s, opens the car chooser, hides the quit prompt,
 * shows the high score and coins, may show the developer greeting and sets the menu state. Each
 * public button handler delays its work by 0.3 s by using Invoke to call the private method of the
 * same name with a leading underscore. Play starts the game with an owned car, or tries to buy the
 * selected car with coins and then saves and notifies.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class StartUpPanel : MonoBehaviour
{
    //----------------VERY IMPORTANT-------------//

    public UniversalScript US;

    public GameObject startUpPanel, chooseCarsPanel, moreGamesPanel, instructionPanel, aboutDevelopersPanel
        , settingsPanel, sureToQuitPanel, gamePlayRelated, challengeFriendsPanel, sayHiToDeveloper, carWheelsParticle;
    [SerializeField]
    Text highScoreText = null, coinsLeftText = null;
    ChooseCars chooseCars;
    private void OnEnable()
    {
        StartCoroutine(OnEnableThings());
    }
    /// <summary>
    /// The greeting that OnEnableThings shows by chance is hidden again whenever this menu is
    /// disabled.
    /// </summary>
    private void OnDisable()
    {
        sayHiToDeveloper.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Cached once here; the play and panel-switch methods use it, and they run only through
        // the delayed Invoke calls.
        chooseCars = chooseCarsPanel.GetComponent<ChooseCars>();
    }

    // Update is called once per frame
    void Update()
    {
        US.QuitGameAfterBackPressedTwice(); // back twice on the main menu quits
    }
    #region Methods As Arranged In Start Up

    //--------------------------Start Up Menu------------------------------//
    public void Play_ofSTartUpPanel()
    {
        // Invoke finds the method by its name string, so renaming an underscore method without
        // changing the string breaks its button.
        Invoke("_Play_ofSTartUpPanel", 0.3f);
    }
    public void More_Games()
    {
        Invoke("_More_Games", 0.3f);
    }
    public void Quit_ofStartUpPanel()
    {
        Invoke("_Quit_ofStartUpPanel", 0.3f);
    }
    public void ChooseCars_ofStartUpMenu()
    {
        Invoke("_ChooseCars_ofStartUpMenu", 0.3f);
    }
    public void Instruction_HowToPlay()
    {
        Invoke("_Instruction_HowToPlay", 0.3f);
    }
    public void Settings()
    {
        Invoke("_Settings", 0.3f);
    }
    public void ChallengeFriends()
    {
        Invoke("_ChallengeFriends", 0.3f);
    }
    public void AboutDeveloper()
    {
        Invoke("_AboutDeveloper", 0.3f);
    }
    public void SureToQuit_Yes()
    {
        Application.Quit();
        Invoke("_SureToQuit_Yes", 0.3f);
    }
    public void SureToQuit_No()
    {
        Invoke("_SureToQuit_No", 0.3f);
    }
    #endregion

    #region Methods Invoked

    /// <summary>
    /// Car index 0 always plays. Indices 1 to 4 play if the car is owned and otherwise cost 300,
    /// 500, 800 and 1200 coins. For example, index 2 with 650 coins and no purchase leaves 150
    /// coins, marks car 3 as bought, shows the congrats message and saves, but does not start play.
    /// An index outside 0 to 4 only refreshes the chooser.
    /// </summary>
    private void _Play_ofSTartUpPanel()
    {
        if (US.gm.carSelectedIndex == 0)
        {
            StartPlaying();
        }
        if (US.gm.carSelectedIndex == 1)
        {
            if (US.svg.car_2_purchased)
            {
                StartPlaying();
            }
            else if (!US.svg.car_2_purchased)
            {
                if (US.svg.coinsLeft >= 300)
                {
                    US.svg.coinsLeft -= 300;
                    US.svg.car_2_purchased = true;
                    coinsLeftText.text = US.svg.coinsLeft.ToString();
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_2_purchased);
                    US.SaveLoadData();
                }
                // When coins are below the price, nothing is deducted and the purchase flag stays
                // false, so the insufficient-coins message is shown.
                if (US.svg.coinsLeft < 300)
                {
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_2_purchased);

                }
            }
        }
        if (US.gm.carSelectedIndex == 2)
        {

            if (US.svg.car_3_purchased)
            {
                StartPlaying();
            }
            else if (!US.svg.car_3_purchased)
            {
                if (US.svg.coinsLeft >= 500)
                {
                    US.svg.coinsLeft -= 500;
                    US.svg.car_3_purchased = true;
                    coinsLeftText.text = US.svg.coinsLeft.ToString();
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_3_purchased);
                    US.SaveLoadData();
                }
                if (US.svg.coinsLeft < 500)
                {
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_3_purchased);
                }
            }
        }
        if (US.gm.carSelectedIndex == 3)
        {

            if (US.svg.car_4_purchased)
            {
                StartPlaying();
            }
            else if (!US.svg.car_4_purchased)
            {
                if (US.svg.coinsLeft >= 800)
                {
                    US.svg.coinsLeft -= 800;
                    US.svg.car_4_purchased = true;
                    coinsLeftText.text = US.svg.coinsLeft.ToString();
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_4_purchased);
                    US.SaveLoadData();
                }
                if (US.svg.coinsLeft < 800)
                {
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_4_purchased);
                }
            }

        }
        if (US.gm.carSelectedIndex == 4)
        {
            if (US.svg.car_5_purchased)
            {
                StartPlaying();
            }
            else if (!US.svg.car_5_purchased)
            {
                if (US.svg.coinsLeft >= 1200)
                {
                    US.svg.coinsLeft -= 1200;
                    US.svg.car_5_purchased = true;
                    coinsLeftText.text = US.svg.coinsLeft.ToString();
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_5_purchased);
                    US.SaveLoadData();
                }
                if (US.svg.coinsLeft < 1200)
                {
                    SetCongratsOrInsufficientCoinNotification(US.svg.car_5_purchased);
                }
            }
        }
        // Runs for every index after any purchase, so the chooser's play or buy state reflects the
        // new ownership.
        chooseCars.SetPlayOrBuyAccordingly(US.gm.carSelectedIndex);
    }
    /// <summary>
    /// true shows the unlocked message and false the insufficient-coins one; callers pass the car's
    /// purchase flag as it stands after the attempt.
    /// </summary>
    void SetCongratsOrInsufficientCoinNotification(bool _trueCongratsFalseInsufficientCoin)
    {
        if (_trueCongratsFalseInsufficientCoin)
        {
            US.gm.NotificationPanelActivate("Congrats! You Unloacked The Car.");
        }
        if (!_trueCongratsFalseInsufficientCoin)
        {
            US.gm.NotificationPanelActivate("You Have Insufficient Coins To Buy This Car.");
        }
    }
    /// <summary>
    /// Each panel-switch method shows its own panel and hides the other four that share the area.
    /// The more-games, instructions and settings methods also call ResetSomecars on the chooser.
    /// </summary>
    private void _More_Games()
    {
        chooseCarsPanel.SetActive(false);
        instructionPanel.SetActive(false);
        aboutDevelopersPanel.SetActive(false);
        moreGamesPanel.SetActive(true);
        settingsPanel.SetActive(false);
        chooseCars.ResetSomecars();
    }
    private void _Quit_ofStartUpPanel()
    {
        // The quit prompt and the challenge panel open on top and leave the other panels as they
        // are.
        sureToQuitPanel.SetActive(true);
    }
    private void _ChooseCars_ofStartUpMenu()
    {
        chooseCarsPanel.SetActive(true);
        instructionPanel.SetActive(false);
        aboutDevelopersPanel.SetActive(false);
        moreGamesPanel.SetActive(false);
        settingsPanel.SetActive(false);
    }
    private void _Instruction_HowToPlay()
    {
        chooseCarsPanel.SetActive(false);
        instructionPanel.SetActive(true);
        aboutDevelopersPanel.SetActive(false);
        moreGamesPanel.SetActive(false);
        settingsPanel.SetActive(false);
        chooseCars.ResetSomecars();
    }
    private void _Settings()
    {
        chooseCarsPanel.SetActive(false);
        instructionPanel.SetActive(false);
        aboutDevelopersPanel.SetActive(false);
        moreGamesPanel.SetActive(false);
        settingsPanel.SetActive(true);
        chooseCars.ResetSomecars();
    }
    private void _ChallengeFriends()
    {
        challengeFriendsPanel.SetActive(true);
    }
    private void _AboutDeveloper()
    {
        chooseCarsPanel.SetActive(false);
        instructionPanel.SetActive(false);
        aboutDevelopersPanel.SetActive(true);
        moreGamesPanel.SetActive(false);
        settingsPanel.SetActive(false);
    }
    private void _SureToQuit_Yes()
    {
    }
    private void _SureToQuit_No()
    {
        sureToQuitPanel.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Hides the menu root, enables the gameplay root and only then marks the state as playing.
    /// </summary>
    void StartPlaying()
    {
        startUpPanel.SetActive(false);
        gamePlayRelated.SetActive(true);

        US.gm.gamePlayingState = GameManager.GamePlayingState.gamePlaying;
    }

    void ActivateSayHiToDeveloper()
    {
        // The greeting is shown only when i is 0, which is about one enable in three.
        int i = Random.Range(0, 3);//0,1,2
        if (i == 0)
        {
            sayHiToDeveloper.SetActive(true);
        }
    }
    /// <summary>
    /// Runs 0.1 s after enable. The car chooser opens a further 0.3 s later because it goes through
    /// the delayed button handler.
    /// </summary>
    IEnumerator OnEnableThings()
    {
        yield return new WaitForSeconds(0.1f);

        ChooseCars_ofStartUpMenu();

        sureToQuitPanel.SetActive(false);

        highScoreText.text = US.svg.highScore.ToString();
        coinsLeftText.text = US.svg.coinsLeft.ToString();

        ActivateSayHiToDeveloper();

        // With the state set away from gamePlaying, RocksRotation stops turning the rocks.
        US.gm.gamePlayingState = GameManager.GamePlayingState.atMainMenu;

        yield return null;
    }
}
