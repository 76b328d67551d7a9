using UnityEngine;

public class TimeScaleChanger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset to normal here.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Time runs at one fifth speed until TimeScaleNormaler or another Start sets it back
            // to 1. All deltaTime-based motion slows with it.
            Time.timeScale = 0.2f;
        }
    }
}
