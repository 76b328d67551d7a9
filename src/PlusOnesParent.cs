/*
 * Cycles through a fixed pool of objects, moving the next one to the given position and activating
 * it.
 */
using UnityEngine;

public class PlusOnesParent : MonoBehaviour
{
    [SerializeField]
    GameObject[] plusOnes = null;

    int plusOnesTrack = 0;
    public void ActivatePlusOne(Transform transformPos)
    {
        // The index advances before use, so the first call shows element 1, and the call after the
        // last element wraps back to element 0.
        plusOnesTrack++;
        if(plusOnesTrack> plusOnes.Length-1 )
        {
            plusOnesTrack = 0;
        }

        plusOnes[plusOnesTrack].transform.position = transformPos.position;
        plusOnes[plusOnesTrack].SetActive(true);
    }
}
