using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Runs a timed greeting each time this object is enabled. The waits add up to 12.1 s from enable
/// to self-deactivation.
/// </summary>
public class SayHiToDev : MonoBehaviour
{
    public GameObject talkWithDevButton;    // take reference from inspector for talkWithDevButton
    public GameObject sayHiToDevPanel;      // take reference from inspector for sayHiToDevPanel
    public GameObject sayHiToDevText;       // take reference from inspector for sayHiToDevText
    public string talkWithDevAnimName;      // take reference of the animation name from the inspector for talkWithDevAnimName
    public Animation sayToDevPanelAnim;     // animation reference of the sayHiToDevPanel

    void OnEnable()
    {
        StartCoroutine(StartFunctioningNow());
    }

    void Update()   
    {
        
    }

    IEnumerator StartFunctioningNow()
    {
        yield return new WaitForSeconds(0.1f);
        // Fetched after the first wait, so the panel needs its Animation component by then.
        sayToDevPanelAnim = sayHiToDevPanel.GetComponent<Animation>();
        Debug.Log("Calling it");
        talkWithDevButton.SetActive(true);      // Activate the talkWithDevButton object
        yield return new WaitForSeconds(1f);
        sayHiToDevPanel.SetActive(true);        // Activate the sayHiToDevPanel object first
        // Reset to 1 because the reverse play below leaves the state at -1 for the next run.
        sayToDevPanelAnim[talkWithDevAnimName].speed = 1;     // after activating it, play the animation normally
        sayToDevPanelAnim.Play(talkWithDevAnimName);
        yield return new WaitForSeconds(2f);    // after two seconds activate the talk box
        sayHiToDevText.SetActive(true);
        yield return new WaitForSeconds(4f);    // after four seconds deactivate the text and play the animation in reverse
        sayHiToDevText.SetActive(false);      
        sayToDevPanelAnim[talkWithDevAnimName].speed = -1;     // play the animation in reverse from its end
        // Reverse playback from time 0 would end at once, so it starts at the clip's end.
        sayToDevPanelAnim[talkWithDevAnimName].time = sayToDevPanelAnim[talkWithDevAnimName].length;
        sayToDevPanelAnim.Play(talkWithDevAnimName);
        yield return new WaitForSeconds(4f);    // after four seconds deactivate the entire talkWithDevButton object
        talkWithDevButton.SetActive(false);
        yield return new WaitForSeconds(1f);
        // Deactivating this object stops the coroutine. Enabling it again restarts the sequence
        // from the first wait.
        gameObject.SetActive(false);
        yield return null;
    }
}
