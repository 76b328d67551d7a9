/*
 * On enable it moves to a fixed local start position or to the revive transform's world position,
 * which it assigns as its local position. It also deactivates any obstacle that enters its
 * trigger.
 */
using UnityEngine;

public class StartUpPipePoint : MonoBehaviour
{
    [SerializeField]
    Vector3 initialPos = Vector3.zero;
    [SerializeField]
    Transform onRevived = null;
    public bool trueStartUpPosFalseOnRevived;
    private void OnEnable()
    {
        if (trueStartUpPosFalseOnRevived)
        {
            transform.localPosition = initialPos;
        }
        if(!trueStartUpPosFalseOnRevived)
        {
            transform.localPosition = onRevived.position;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Obstacles")
        {
            other.gameObject.SetActive(false);
        }
    }
}
