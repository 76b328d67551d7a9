using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeScaleNormaler : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Restores normal speed after a TimeScaleChanger slowdown. Only objects tagged Player
            // entering this trigger do so.
            Time.timeScale = 1;
        }
    }
}
