/*
 * Plays a named clip of the Animation component forward or backward when PlayOnClick is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnClickAnimation : MonoBehaviour
{
    public string animationName;
    public bool reverse;

    public void PlayOnClick()
    {
        if (!reverse && animationName.Length != 0)
        {
            GetComponent<Animation>()[animationName].speed = 1;
            GetComponent<Animation>().Play(animationName);
        }
        if (reverse && animationName.Length != 0)
        {
            GetComponent<Animation>()[animationName].speed = -1;
            // Speed -1 runs time backward, so the clip starts at its end; from time 0 nothing
            // would play.
            GetComponent<Animation>()[animationName].time = GetComponent<Animation>()[animationName].length;
            GetComponent<Animation>().Play(animationName);
        }
    }
}
