using UnityEngine;

public class GameOver : MonoBehaviour
{

    public UniversalScript US;

    public GameObject[] doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback;


    void OnEnable()
    {
        if (US.unityAds.IsAdReady() == true) // initially setting in double corins....and player has still never died....so setting doubleCoinsBox
        {
            US.DeactivateAllAndActivateOnlyOneOfTheArray(doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback, 0);
        }
        if (!US.unityAds.IsAdReady()) // if initially never doubleCoins becaue of no internet or something...after dying , checking for score is greater to high score..
        {

            
            if (US.gm.gamePlayRelated.currentScore > US.svg.highScore) // if score is grater show congratulations and play button
            {
                US.DeactivateAllAndActivateOnlyOneOfTheArray(doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback, 1);
            }



            else
            {
                int _random = Random.Range(2, 4);
                US.DeactivateAllAndActivateOnlyOneOfTheArray(doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback, _random);
            }

        }
    }

    public void DoubleCoins()
    {
        US.unityAds.rewardType = UnityAds.RewardType.doubleCoins; //just to set this....this is for normal one...then for boasted one we have add this line in 
        US.unityAds.ShowRewardedAd();
    }
}
