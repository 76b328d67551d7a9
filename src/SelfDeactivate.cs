/*
 * Turns its object off a set time after each enable, using a coroutine named by string so the
 * public wrappers can also start or stop it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SelfDeactivate : MonoBehaviour
{
    public float deactivateAfterThisMuchSeconds;
    [SerializeField]
    private SelfDeactivate selfDeactivate;

    void OnEnable()
    {
        StartCoroutine("DeactivateItself");
    }

    void OnDisable()
    {

    }

    public void StartCoroutine()
    {
        StartCoroutine("DeactivateItself");
    }

    public void StopCoroutine()
    {
        StopCoroutine("DeactivateItself");
    }

    void Update()
    {
        
    }

    IEnumerator DeactivateItself()
    {
        // Scaled time: 2 seconds at timeScale 0.2 lasts 10 real seconds.
        yield return new WaitForSeconds(deactivateAfterThisMuchSeconds);
        gameObject.SetActive(false);
        yield return null;
    }
}
