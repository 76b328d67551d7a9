/*
 * Spins a rock about z at a random rate chosen on each enable, but only while the game is playing.
 */
using UnityEngine;

public class RocksRotation : MonoBehaviour
{
    public UniversalScript US;
    float speedOfRotation;
    public float timeFromLevelLoaded = 2f;
    private void OnEnable()
    {
        speedOfRotation = Random.Range(-2f, 2f);
    }
    // Update is called once per frame
    void Update()
    {
        // The rate in -2..2 is multiplied by 50, so the rock turns up to 100 degrees per second in
        // either direction, whatever the frame rate. It does not turn until timeFromLevelLoaded
        // seconds after the level loads.
        if(Time.timeSinceLevelLoad > timeFromLevelLoaded && US.gm.gamePlayingState ==GameManager.GamePlayingState.gamePlaying)
            transform.Rotate(0, 0, speedOfRotation * Time.deltaTime * 50f);
    }
}
