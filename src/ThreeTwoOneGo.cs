/*
 * Runs a countdown on its own Text. On each enable it clears the text, then a coroutine shows 3,
 * 2, 1 and Go! one second apart. It hides the object one second after Go!, five seconds after
 * enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ThreeTwoOneGo : MonoBehaviour
{
    Text text;

    private void OnEnable()
    {
        text = GetComponent<Text>();
        text.text = string.Empty;

        StartCoroutine(StartNow());
    }
    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator StartNow()
    {
        yield return new WaitForSeconds(1f);
        text.text = "3";

        yield return new WaitForSeconds(1f);
        text.text = "2";

        yield return new WaitForSeconds(1f);
        text.text = "1";

        yield return new WaitForSeconds(1f);
        text.text = "Go!";

        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
        yield return null;
    }
}
