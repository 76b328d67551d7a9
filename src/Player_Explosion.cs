using UnityEngine;

/// <summary>
/// Pushes nearby rigidbodies once, in Start, so the blast happens when this object appears.
/// </summary>
public class Player_Explosion : MonoBehaviour
{

    public float radius = 5.0f;
    public float power = 10.0f;

    // Use this for initialization
    void Start()
    {
        Vector3 explosionPos = transform.position;
        // Every collider in range is returned, so a rigidbody with several colliders inside the
        // radius is pushed once per collider.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)     // For each hit in colliders
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();    // get Rigidbody 
            if (rb != null)     // if there is a rigidbody on it
            {
                if(rb.gameObject.tag == "Player")   // If there is Player tag on it, skip it
                {
                    continue;
                }
                // An upwards modifier of 1 adds lift to the push.
                rb.AddExplosionForce(power, explosionPos, radius, 1);   // add radial force to the rigidbody
            }
        }
    }
}
