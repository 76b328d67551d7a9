/*
 * Gives each planet or rock a random look every time it is enabled: a random horizontal flip and
 * one of seventeen uniform scales from 2.5 down to 0.9.
 */
using UnityEngine;

public class PlanetsAndRocks : MonoBehaviour
{
    public UniversalScript US;
    SpriteRenderer sp;

    float[] scales = { 2.5f, 2.4f, 2.3f, 2.2f, 2.1f,2f,1.9f,1.8f,1.7f,1.6f,1.5f,1.4f,1.3f,1.2f,1.1f,1f,0.9f };
    private void OnEnable()
    {
        EnableThings();
    }
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
    }

    void EnableThings()
    {
        sp = GetComponent<SpriteRenderer>();

        // Integer Random.Range excludes 2, so selectSide is 0 or 1 and exactly one of the two
        // branches runs.
        int selectSide = Random.Range(0, 2);//0,1
        if (selectSide == 0)
        {
            sp.flipX = false;
        }
        if (selectSide == 1)
        {
            sp.flipX = true;
        }

        float scaleValue = scales[Random.Range(0, scales.Length)];
        transform.localScale = new Vector3(scaleValue, scaleValue, 1f);
    }
}
