using System.Collections;
using UnityEngine;

/// <summary>
/// On the main camera. Shakes it by a small random offset every frame for the given seconds, then
/// puts it back. Only the offset is added and taken away, so the camera can keep following the car
/// while it shakes.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeAmount = 0.1f;

    #region Methods.............

    public void ShakeCamera(float _shakeDurationInSeconds)
    {
        StartCoroutine(ShakeCamera_Enum(_shakeDurationInSeconds));
    }

    #endregion

    IEnumerator ShakeCamera_Enum(float _shakeDurationInSeconds)
    {
        Vector3 lastOffset = Vector3.zero;
        float timePassed = 0;
        while (timePassed < _shakeDurationInSeconds)
        {
            Vector3 newOffset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
            transform.localPosition = transform.localPosition - lastOffset + newOffset;
            lastOffset = newOffset;
            timePassed += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = transform.localPosition - lastOffset; // back where it was
        yield return null;
    }
}
