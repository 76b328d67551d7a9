/*
 * Colours a UI element's vertices with a vertical or horizontal gradient. It finds the mesh's
 * extent on the chosen axis, maps each vertex to a 0–1 fraction of it, shifts that by Offset and
 * blends from EndColor to StartColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [System.Serializable]
    public enum Type
    {
        Vertical,
        Horizontal
    }

    [SerializeField]
    public Type GradientType;

    [SerializeField, Range(-1.5f, 1.5f)]
    public float Offset = 0.0f;
    [SerializeField]
    private Color32 StartColor = Color.white;
    [SerializeField]
    private Color32 EndColor = Color.black;

    /// <summary>
    /// The triangle stream read here is used only to find the bounds; the colouring loop goes over
    /// the helper's own vertices by index.
    /// </summary>
    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive() || helper.currentVertCount == 0)
        {
            return;
        }

        List<UIVertex> vertexList = new List<UIVertex>();
        helper.GetUIVertexStream(vertexList);

        int count = vertexList.Count;

        switch (GradientType)
        {
            case Type.Vertical:
                {
                    // Seeded from vertex 0 so the loop can skip index 0. Since top is never below
                    // bottom, a value can only raise one of them, which makes the else-if enough.
                    float bottomY = vertexList[0].position.y;
                    float topY = vertexList[0].position.y;
                    float y = 0;

                    for (int i = count - 1; i >= 1; i--)
                    {
                        y = vertexList[i].position.y;
                        if (y > topY)
                        {
                            topY = y;
                        }
                        else if (y < bottomY)
                        {
                            bottomY = y;
                        }
                    }

                    // Stored as a reciprocal so each vertex needs only a multiply.
                    float uiElementHeight = 1 / (topY - bottomY);

                    //Apply gradient to specified UI vertex
                    var vertex = new UIVertex();
                    for (int i = 0; i < helper.currentVertCount; i++)
                    {
                        helper.PopulateUIVertex(ref vertex, i);
                        // Color32.Lerp clamps t to 0–1. With Offset 0, the bottom gets EndColor
                        // and the top StartColor; with Offset 0.5, the lower half stays EndColor
                        // and the top reaches only the midpoint.
                        vertex.color = Color32.Lerp(EndColor, StartColor, ((vertex.position.y - bottomY) * uiElementHeight) - Offset);
                        helper.SetUIVertex(vertex, i);
                    }
                    break;
                }

            case Type.Horizontal:
                {
                    float leftX = vertexList[0].position.x;
                    float rightX = vertexList[0].position.x;
                    float x = 0;
                    for (int i = count - 1; i >= 1; i--)
                    {
                        x = vertexList[i].position.x;
                        if (x > rightX)
                        {
                            rightX = x;
                        }
                        else if (x < leftX)
                        {
                            leftX = x;
                        }
                    }

                    // Same as the vertical case, with x in place of y.
                    float uiElementWidth = 1 / (rightX - leftX);

                    //Apply gradient to specified UI vertex
                    var vertex = new UIVertex();
                    for (int i = 0; i < helper.currentVertCount; i++)
                    {
                        helper.PopulateUIVertex(ref vertex, i);
                        // Left edge gets EndColor and right edge StartColor when Offset is 0.
                        vertex.color = Color32.Lerp(EndColor, StartColor, ((vertex.position.x - leftX) * uiElementWidth) - Offset);
                        helper.SetUIVertex(vertex, i);
                    }
                    break;
                }
        }
    }
}
