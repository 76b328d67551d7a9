using UnityEngine;

/// <summary>
/// Holds no logic; only the component's type is present on the object.
/// </summary>
public class PlanetsAndRocksInBackground : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
