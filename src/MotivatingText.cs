/*
 * Shows one randomly chosen praise phrase on its object's Text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotivatingText : MonoBehaviour
{
    Text text;
    private string[] textValues = { "AWESOME!", "GOOD JOB!", "KEEP GOING!", "GREAT!", "NICE!", "BRAVOOO!" };

    void OnEnable()
    {
        text = GetComponent<Text>();
        text.text = textValues[Random.Range(0, textValues.Length)];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
