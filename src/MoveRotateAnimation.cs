using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves or rotates one axis back and forth between the start pose and a target. Start records both
/// ends, Update eases towards whichever end is active, and Controll switches the end once a
/// threshold is crossed.
/// </summary>
public class MoveRotateAnimation : MonoBehaviour
{
    /// <summary>
    /// Any value other than 1 or 2 skips every step, so the object stays still.
    /// </summary>
    public int moveOrRotateCondition; // 1 for Move, 2 for Rotate
    /// <summary>
    /// Each odd/even pair builds the same start and target. They differ only in which threshold
    /// Controll checks first, so the target must lie on the side the value names.
    /// </summary>
    public int condition;   // 1: from left to right
                            // 2: from right to left
                            // 3: from below to up
                            // 4: from up to below
                            // 5: from back to front
                            // 6: from front to back
    public float moveSpeed;
    /// <summary>
    /// Start overwrites this with the current coordinate on the chosen axis, so any inspector value
    /// is ignored.
    /// </summary>
    public float from_pos;  // x, y or z pos from where you want to start
    public float target_Pos;
    /// <summary>
    /// For movement the order must be start &lt; Min &lt; Max &lt; target for conditions 1, 3 and
    /// 5, and target &lt; Min &lt; Max &lt; start for 2, 4 and 6. Lerp never quite reaches either
    /// end, so a threshold at or beyond an end means the direction never flips.
    /// </summary>
    public float posToIevertDirectionMax;
    public float posToIevertDirectionMin;
    private bool invertMovingDirection;
    private bool invertRotatingDirection;
    public float rotationSpeed;
    /// <summary>
    /// Start also overwrites this value.
    /// </summary>
    public float from_Angle;    // angle from where you want to start
    public float target_Angle;
    /// <summary>
    /// These are compared with eulerAngles, which Unity reports in 0 to 360, so a limit of -10 must
    /// be entered as 350. For conditions 2, 4 and 6 the first check is "below Max" and the return
    /// check is "above Min", so there Max must be lower than Min.
    /// </summary>
    public float angToInvertDeirectionMax;
    public float angToInvertDeirectionMin;
    private Vector3 fromPosVector;   // from position vetor is the position from where the game object starts
    private Vector3 targetPosVector;   // target position vetor is the position you want the game object to go
    private Quaternion fromAngQuaternion;   // from angle is the rotation from where the game object starts
    private Quaternion targetAngQuaternion;   // target angle is the rotation you want the game object to reach
    public string _______________________ = "________________________";
    public string ________________________ = "________________________";

	// Use this for initialization
	void Start ()
    {
		// Both ends are captured once here. Moving the object from elsewhere later does not change
		// them.
		if(moveOrRotateCondition == 1)              // 1 means Move
        {
            // If condition is outside 1 to 6, no branch runs and both vectors stay at zero. Update
            // then eases the object towards the world origin and it never turns back.
            if (condition == 1 || condition == 2)   // 1 : left to right || 2: Right to left     // These conditions are used for moving the gameObject in x axis
            {
                // Only the chosen axis differs between the two vectors. The other two axes keep
                // their values from the first frame.
                from_pos = transform.position.x;
                targetPosVector = new Vector3(target_Pos, transform.position.y, transform.position.z);
                fromPosVector = new Vector3(from_pos, transform.position.y, transform.position.z);
            }
            else if (condition == 3 || condition == 4)  // 3: below to above || 4: above to below        // These conditions are used for moving the gameObject in y axis
            {
                from_pos = transform.position.y;
                targetPosVector = new Vector3(transform.position.x, target_Pos, transform.position.z);
                fromPosVector = new Vector3(transform.position.x, from_pos, transform.position.z);
            }
            else if (condition == 5 || condition == 6)  // 5:back to forward || 6:forward to back      // These conditions are used for moving the gameObject in z axis
            {
                from_pos = transform.position.z;
                targetPosVector = new Vector3(transform.position.x, transform.position.y, target_Pos);
                fromPosVector = new Vector3(transform.position.x, transform.position.y, from_pos);
            } 
        }
        else if (moveOrRotateCondition == 2)        // 2 means Rotate
        {
            if (condition == 1 || condition == 2)   // These conditions are used for rotating game object in x direction, like an upwards downwards head movement
            {
                from_Angle = transform.rotation.eulerAngles.x;
                targetAngQuaternion = Quaternion.Euler(target_Angle, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
                fromAngQuaternion = Quaternion.Euler(from_Angle, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            }
            else if (condition == 3 || condition == 4)  // These conditions are used for rotating the game object in y direction, like a left side right side head movement
            {
                from_Angle = transform.rotation.eulerAngles.y;
                targetAngQuaternion = Quaternion.Euler(transform.rotation.eulerAngles.x, target_Angle, transform.rotation.eulerAngles.z);
                fromAngQuaternion = Quaternion.Euler(transform.rotation.eulerAngles.x, from_Angle, transform.rotation.eulerAngles.z);
            }
            else if (condition == 5 || condition == 6)  // These conditions are used for rotating the game object in z direction, like an axis rotating movement.
            {
                from_Angle = transform.rotation.eulerAngles.z;
                targetAngQuaternion = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, target_Angle);
                fromAngQuaternion = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, from_Angle);
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Movement runs before Controll, so a direction switch set this frame takes effect on the
        // next frame.
        MovingWithLerp();
        Controll();
    }

    /// <summary>
    /// Each frame covers deltaTime * speed of the remaining gap, an ease-out that never quite
    /// reaches the end. Example: at 60 fps with speed 3 the fraction is 0.05. Going from 0 towards
    /// 10, x passes a Max of 9 after about 45 frames (10 * (1 - 0.95^45) ≈ 9), roughly 0.75 s. If
    /// deltaTime * speed exceeds 1, Lerp clamps it and the object jumps to the end.
    /// </summary>
    void MovingWithLerp()
    {
        if (moveOrRotateCondition == 1)     // This condition is for Move
        {
            if (!invertMovingDirection)     // If invertMovingDirection is false,
            {
                // Time.deltaTime follows Time.timeScale, so a slowed time scale slows this easing
                // by the same factor.
                transform.position = Vector3.Lerp(transform.position, targetPosVector, Time.deltaTime * moveSpeed);   // Move from current position to the target position in a lerped way
            }
            if(invertMovingDirection)       // If invertMovingDirection is true,
            {
                transform.position = Vector3.Lerp(transform.position, fromPosVector, Time.deltaTime * moveSpeed);     // Move from current position to the from position in a lerped way
            }
        }

        if (moveOrRotateCondition == 2)     // This condition is for Rotate
        {
            if (!invertRotatingDirection)     // If invertRotatingDirection is false,
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, targetAngQuaternion, Time.deltaTime * rotationSpeed);   // Rotate from current rotation to the target rotation in a lerped way
            }
            if(invertRotatingDirection)       // If invertRotatingDirection is true,
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, fromAngQuaternion, Time.deltaTime * rotationSpeed);     // Rotate from current rotation to the from rotation in a lerped way
            }
        }
    }

    /// <summary>
    /// The return check runs right after the first check, so Min must stay below Max (for even
    /// rotation conditions, Max below Min). Otherwise a switch to the return leg is undone in the
    /// same call and the object never turns back.
    /// </summary>
    void Controll()
    {
        if(moveOrRotateCondition == 1)      // This condition is for moving
        {
            if (condition == 1)             // This condition is for left to right 
            {
                if(!invertMovingDirection)  // if invertMovingDirection is false
                {
                    if(transform.position.x > posToIevertDirectionMax)  // if position on x axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if(invertMovingDirection)   // if invertMovingDirection is true
                {
                    if(transform.position.x < posToIevertDirectionMin)  // if position on x axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
            else if (condition == 2)        // This condition is for right to left 
            {
                if (!invertMovingDirection) // if invertMovingDirection is false
                {
                    if (transform.position.x < posToIevertDirectionMin) // if position on x axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if (invertMovingDirection)  // if invertMovingDirection is true
                {
                    if (transform.position.x > posToIevertDirectionMax) // if position on x axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
            else if (condition == 3)        // This condition is for below to above 
            {
                if (!invertMovingDirection) // if invertMovingDirection is false
                {
                    if (transform.position.y > posToIevertDirectionMax) // if position on y axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if (invertMovingDirection)  // if invertMovingDirection is true
                {
                    if (transform.position.y < posToIevertDirectionMin) // if position on y axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
            else if (condition == 4)        // This condition is for above to below 
            {
                if (!invertMovingDirection) // if invertMovingDirection is false
                {
                    if (transform.position.y < posToIevertDirectionMin) // if position on y axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if (invertMovingDirection)  // if invertMovingDirection is true
                {
                    if (transform.position.y > posToIevertDirectionMax) // if position on y axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
            else if (condition == 5)        // This condition is for back to front 
            {
                if (!invertMovingDirection) // if invertMovingDirection is false
                {
                    if (transform.position.z > posToIevertDirectionMax) // if position on z axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if (invertMovingDirection)  // if invertMovingDirection is true
                {
                    if (transform.position.z < posToIevertDirectionMin) // if position on z axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
            else if (condition == 6)        // This condition is for front to back 
            {
                if (!invertMovingDirection) // if invertMovingDirection is false
                {
                    if (transform.position.z < posToIevertDirectionMin) // if position on z axis is less than posToIevertDirectionMin
                    {
                        invertMovingDirection = true;                   // make invertMovingDirection true
                    }
                }

                if (invertMovingDirection)  // if invertMovingDirection is true
                {
                    if (transform.position.z > posToIevertDirectionMax) // if position on z axis is greater than posToIevertDirectionMax
                    {
                        invertMovingDirection = false;                  // make invertMovingDirection false
                    }
                }
            }
        }
        else if(moveOrRotateCondition == 2)     // This condition is for Rotating
        {
            // Unity reports eulerAngles.x only within 0 to 90 and 270 to 360, so an x limit
            // between 90 and 270 is never crossed. Near the 0/360 wrap the reading can jump from 1
            // to 359 and pass a threshold early.
            if (condition == 1)                 // This condition is for rotating in x axis
            {
                if (!invertRotatingDirection)   // if invertRotatingDirection is false
                {
                    if (transform.rotation.eulerAngles.x > angToInvertDeirectionMax)    // if rotation on x axis is greater than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;     // make invertRotatingDirection true
                    }
                }

                if (invertRotatingDirection)    // if invertRotatingDirection is true
                {
                    if (transform.rotation.eulerAngles.x < angToInvertDeirectionMin)    // if rotation on x axis is less than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;    // make invertRotatingDirection false
                    }
                }
            }
            else if (condition == 2)                // This condition is for rotating in -x axis
            {
                if (!invertRotatingDirection)       // if invertRotatingDirection is false
                {
                    if (transform.rotation.eulerAngles.x < angToInvertDeirectionMax)    // if rotation on x axis is less than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;     // make invertRotatingDirection true
                    }
                }

                if (invertRotatingDirection)    // if invertRotatingDirection is true
                {
                    if (transform.rotation.eulerAngles.x > angToInvertDeirectionMin)    // if rotation on x axis is greater than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;    // make invertRotatingDirection false
                    }
                }
            }
            else if(condition == 3)                 // This condition is for rotating in y axis
            {
                if(!invertRotatingDirection)        // if invertRotatingDirection is false
                {
                    if(transform.rotation.eulerAngles.y > angToInvertDeirectionMax)     // if rotation on y axis is greater than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;     // make invertRotatingDirection true
                    }
                }

                if(invertRotatingDirection)     // if invertRotatingDirection is true
                {
                    if(transform.rotation.eulerAngles.y < angToInvertDeirectionMin)     // if rotation on y axis is less than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;    // make invertRotatingDirection false
                    }
                }
            }
            else if(condition == 4)                 // This condition is for rotating in -y axis
            {
                if(!invertRotatingDirection)        // if invertRotatingDirection is false
                {
                    if(transform.rotation.eulerAngles.y < angToInvertDeirectionMax)     // if rotation on y axis is less than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;     // make invertRotatingDirection true
                    }
                }

                if(invertRotatingDirection)     // if invertRotatingDirection is true
                {
                    if(transform.rotation.eulerAngles.y > angToInvertDeirectionMin) // if rotation on y axis is greater than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;    // make invertRotatingDirection false
                    }
                }
            }
            else if (condition == 5)                            // This condition is for rotating in z axis (downwards rotation)
            {
                if (!invertRotatingDirection)                   // if invertRotatingDirection is false
                {
                    if (transform.rotation.eulerAngles.z > angToInvertDeirectionMax)    // if rotation on z axis is greater than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;         // make invertRotatingDirection true
                    }
                }

                if (invertRotatingDirection)                    // if invertRotatingDirection is true
                {
                    if (transform.rotation.eulerAngles.z < angToInvertDeirectionMin)    // if rotation on z axix is less than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;        // make invertRotatingDirection false
                    }
                }
            }
            else if (condition == 6)                            // This condition is for rotating in -z axis  (upwards rotation)
            {
                if (!invertRotatingDirection)                   // if invertRotatingDirection is false
                {
                    if (transform.rotation.eulerAngles.z < angToInvertDeirectionMax)    // if rotation on z axis is less than angToInvertDeirectionMax
                    {
                        invertRotatingDirection = true;         // make invertRotationgDirection true
                    }
                }

                if (invertRotatingDirection)                    // if invertRotatingDirection is true
                {
                    if (transform.rotation.eulerAngles.z > angToInvertDeirectionMin)    // if rotation on z axis is greater than angToInvertDeirectionMin
                    {
                        invertRotatingDirection = false;        // make invertRotatingDirection false
                    }
                }
            }
        }
    }
}
