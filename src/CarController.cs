using System.Collections;
using UnityEngine;

/// <summary>
/// On each of the five cars (tag Player). While enabled, its wheels' motors turn at speed, and a
/// car that stops advancing while playing is reported stuck. It also reacts to what the car meets:
/// coins, fuel packs and rocks.
/// </summary>
public class CarController : MonoBehaviour
{
    //--------VERY IMPORTANT----------//
    public UniversalScript US;

    // GamePlayRelated stores, zeroes, restores and raises this.
    public float speed;
    public WheelJoint2D[] wheelJoints;
    public float maxMotorTorque = 10000f;

    [Header("Stuck Check")]
    [Space(10)]
    public float checkIfCarHasStuckEvery = 3f; // seconds between two looks at the car's x
    public float leastAdvanceToNotBeStuck = 0.1f;

    private void OnEnable()
    {
        Toggle_CheckIfCarHasStuck(true);
    }

    private void OnDisable()
    {
        foreach (WheelJoint2D wheelJoint in wheelJoints)
        {
            wheelJoint.useMotor = false;
        }
    }

    private void FixedUpdate()
    {
        DriveWheels_byFixedUpdate();
    }

    /// <summary>
    /// Coins and fuel packs are collected and sent back to the instantiator. The first rock breaks
    /// and leaves the car smoking with a repair offer; the second asks to get revived.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coin")
        {
            US.gm.gamePlayRelated.IncreaseCoins();
            US.gm.gamePlayRelated.ActivatePlusOne(other.transform);
            US.sm.CoinCollectedSound();
            US.gm.DeactivateAndResetToInstantiator(other);
        }

        if (other.tag == "FuelPack")
        {
            US.gm.gamePlayRelated.FullFuelAmount();
            US.sm.FuelFullSound();
            US.gm.DeactivateAndResetToInstantiator(other);
        }

        if (other.tag == "Obstacles")
        {
            if (US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying)
            {
                US.gm.ChangeCarPlayingState(1);
                US.gm.gamePlayRelated.ActivateObsBreakingParticle(other.gameObject);
                US.sm.ObstacleExplodingSound();
                ShakeCameraAndVibrate();
                US.gm.gamePlayRelated.ToggleDangerReddish(true);
                US.gm.gamePlayRelated.carsSmokes[US.gm.carSelectedIndex].SetActive(true);
                US.gm.gamePlayRelated.InFormRepairCar();
                US.gm.DeactivateAndResetToInstantiator(other);
            }
            else if (US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce)
            {
                US.gm.ChangeCarPlayingState(2);
                US.gm.gamePlayRelated.ActivateObsBreakingParticle(other.gameObject);
                US.sm.CarAndObstacleExplodingSound();
                ShakeCameraAndVibrate();
                US.gm.gamePlayRelated.GetRevived();
            }
        }
    }

    #region Methods.............

    public void Toggle_CheckIfCarHasStuck(bool _trueStartCheckingFalseStopChecking)
    {
        StopCoroutine("CheckIfCarHasStuck_Enum");
        if (_trueStartCheckingFalseStopChecking)
        {
            StartCoroutine("CheckIfCarHasStuck_Enum");
        }
    }

    private void DriveWheels_byFixedUpdate()
    {
        foreach (WheelJoint2D wheelJoint in wheelJoints)
        {
            JointMotor2D motor = wheelJoint.motor;
            motor.motorSpeed = speed;
            motor.maxMotorTorque = maxMotorTorque;
            wheelJoint.motor = motor;
            wheelJoint.useMotor = true;
        }
    }

    private void ShakeCameraAndVibrate()
    {
        US.gm.ShakeCamera();
        US.sm.Vibrate();
    }

    #endregion

    IEnumerator CheckIfCarHasStuck_Enum()
    {
        float lastX = transform.position.x;
        while (true)
        {
            yield return new WaitForSeconds(checkIfCarHasStuckEvery);
            // Only a car that should be driving counts: not paused, resumed or menu time, and not
            // a car already stuck, out of fuel or broken twice.
            if (US.gm.gamePlayingState == GameManager.GamePlayingState.gamePlaying &&
                (US.gm.carPlayingState == GameManager.CarPlayingState.normalPlaying ||
                 US.gm.carPlayingState == GameManager.CarPlayingState.collidedOnce) &&
                transform.position.x - lastX < leastAdvanceToNotBeStuck)
            {
                US.gm.gamePlayRelated.CarStucked();
                yield break;
            }
            lastX = transform.position.x;
        }
    }
}
