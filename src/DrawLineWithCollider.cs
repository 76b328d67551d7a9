using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws the pointer path as a line and mirrors it into a 2D edge collider. After release,
/// SelfDeactivate hides the object.
/// </summary>
public class DrawLineWithCollider : MonoBehaviour {

    struct myLine
    {
        public Vector3 StartPoint;
        public Vector3 EndPoint;
    };

    EdgeCollider2D edgeCollider;
    LineRenderer lineRenderer;
    List<Vector3> poinstList3D;
	List<Vector2> pointsList2D;
    Vector3 mousePos3D;
    Vector2 mousePos2D; // need this for converting the Vector3 mouse position to Vector2 for the edge collider
    bool isMousePressed;
    SelfDeactivate selfDeactivate;

    void OnEnable()
    {
        lineRenderer = GetComponent<LineRenderer>();        // get line renderer component
        selfDeactivate = GetComponent<SelfDeactivate>();    // get self deactivate component 
        // This sets up the line renderer
        lineRenderer.SetVertexCount(0);     // Set vertext count of the line renderer to zero
        lineRenderer.SetWidth(0.05f, 0.05f);// Set width of the line renderer
        lineRenderer.SetColors(Color.green, Color.blue);// set color of the line renderer
        lineRenderer.useWorldSpace = true;  // use world space of the screen
        isMousePressed = false;             // set isMousePressed to false
        poinstList3D = new List<Vector3>();  // create a new vector list called vectorList
        pointsList2D = new List<Vector2>(); // create a new vector2 list called point2D
        // Stays off until release. Turning it on in Update calls its OnEnable, which starts the
        // countdown then.
        selfDeactivate.enabled = false;     // self deactivate component should not be executed at the first frame of this gameObject's behaviour
        // This sets up the edge collider to the line
        edgeCollider = GetComponent<EdgeCollider2D>();  // get 2d edge collider component to a variable
        // Drawing starts as soon as the object is enabled, without waiting for a press.
        isMousePressed = true;              // start drawing as soon as this gameObject is enabled
        poinstList3D.RemoveRange(0, poinstList3D.Count);    // remove range from index 0 to the count of vectorList variable
        pointsList2D.RemoveRange(0, pointsList2D.Count);    // remove range from index 0 to the count of point2DList variable
    }

    // Update is called once per frame
    void Update()
    {
        // Checked before drawing, so no point is added on the release frame. Later releases set
        // enabled when it is already on, which does not restart the countdown.
        if (Input.GetMouseButtonUp(0))      // if mouse button was up/raised
        {
            selfDeactivate.enabled = true;  // make self deactivate executable
            isMousePressed = false;         // set mouse button release to false
        }

        if (isMousePressed)                 // if mouse button is pressed/down
        {
            mousePos3D = Camera.main.ScreenToWorldPoint(Input.mousePosition);   // show point from the reference of the world where the mouse pointer is
            // Keeps the 3D points in the same plane as the 2D collider.
            mousePos3D.z = 0;                                                   // we don't need to go back or forward in z axis so z is always 0
            mousePos2D = new Vector2(mousePos3D.x, mousePos3D.y);               // create new Vector2 named mousPos2D from mousePos3D

            // A point already in the list is skipped, so a pointer held still adds no vertex.
            if (!poinstList3D.Contains(mousePos3D))     // if we don't have the point in point list
            {
               
                poinstList3D.Add(mousePos3D);           // add mousePos3d to our vectorList
                pointsList2D.Add(mousePos2D);           // add mouse
                // EdgeCollider2D needs at least two points, so the collider keeps its earlier
                // points until then.
                if (pointsList2D.Count >= 2)            // if we have 2 or more than 2 points
                {
                    edgeCollider.points = pointsList2D.ToArray();   // convert the vecto2 list to an array x
                }

                // Only the newest vertex is written here. Earlier ones keep the positions set on
                // previous frames.
                lineRenderer.SetVertexCount(poinstList3D.Count);    // add vertex points to the line renderer from the getMousePosition
                lineRenderer.SetPosition(poinstList3D.Count - 1, poinstList3D[poinstList3D.Count - 1]); // draw position line at posintList3d -1

                
            }
        }
    }
}
