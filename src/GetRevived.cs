/*
 * Offers a revive after a crash. On enable it puts one random praise word on every motivating text
 * and shows the message line. Its two button handlers hide the panel and then either start a
 * rewarded ad or end the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetRevived : MonoBehaviour
{
    //--------VERY IMPORTANT----------//
    public UniversalScript US;

    [SerializeField]
    Text[] motivatingText = null;
    [SerializeField]
    Text messageText = null;

    string[] motivatingStrings = { "AWESOME!", "GOOD JOB!", "KEEP GOING!"
    ,"GREAT!","NICE!","BRAVOOO!"};
    public string message = "Don't Worry Get Revived And Keep Playing";
    private void OnEnable()
    {
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to 5 and every
        // text gets the same word.
        US.SetTextToEachTextOfTextArray(motivatingText,
            motivatingStrings[Random.Range(0,motivatingStrings.Length)]);
        messageText.text = message;
    }
    public void GetRevived_Ok()
    {
        gameObject.SetActive(false);

        US.unityAds.rewardType = UnityAds.RewardType.repairAndFullfuel;
        US.unityAds.ShowRewardedAd();
    }
    public void GetRevived_No()
    {
        gameObject.SetActive(false);
        US.gm.gamePlayRelated.ActivateGameOver();
    }
}
