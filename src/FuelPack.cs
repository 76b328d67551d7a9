using UnityEngine;

/// <summary>
/// Holds a UniversalScript reference in US. Start and Update are empty, so this class never uses
/// it.
/// </summary>
public class FuelPack : MonoBehaviour
{
    public UniversalScript US;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
