/*
 * Panel that offers a rewarded ad for a repair or for fuel. On enable the flag picks which of two
 * child views is shown. The repair handler sets the reward type, hides the panel, shows the ad and
 * stops gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
public class RepairCarUI : MonoBehaviour
{
    public UniversalScript US;
    public bool trueRepairCarFalseGetFuel;
    [SerializeField]
    GameObject repairCar = null, getFuel = null;

    void OnEnable()
    {
        if (trueRepairCarFalseGetFuel)
        {
            repairCar.SetActive(true);
            getFuel.SetActive(false);
        }
        if (!trueRepairCarFalseGetFuel)
        {
            repairCar.SetActive(false);
            getFuel.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RepairCar()
    {
        if (trueRepairCarFalseGetFuel)
        {
            US.unityAds.rewardType = UnityAds.RewardType.repairAndFullfuel;

        }
        if (!trueRepairCarFalseGetFuel)
        {
            US.unityAds.rewardType = UnityAds.RewardType.repairAndFullfuel;
        }
        // The panel hides itself before the ad is requested; the cross button only hides it and
        // does nothing else.
        gameObject.SetActive(false);
        US.unityAds.ShowRewardedAd();
        US.gm.gamePlayRelated.StopAllThingsForAnyPurpose();

    }
    public void CrossButton()
    {
        gameObject.SetActive(false);
    }
}
