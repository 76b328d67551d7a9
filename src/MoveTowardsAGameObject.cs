using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Start and Update are empty, so this component does nothing at runtime.
/// </summary>
public class MoveTowardsAGameObject : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
