// Stand-in for the Unity engine's UI (UnityEngine.UI: Text, Image, Slider, BaseMeshEffect,
// VertexHelper, UIVertex) and for UnityEngine.SceneManagement, which the scripts import and do not call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
        public bool interactable = true;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>Holds a UI element's vertices for a mesh effect to read and rewrite.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        public int currentVertCount => vertices.Count;
        public void AddVert(UIVertex vertex) => vertices.Add(vertex);
        public void GetUIVertexStream(List<UIVertex> stream) => stream.AddRange(vertices);
        public void PopulateUIVertex(ref UIVertex vertex, int index) => vertex = vertices[index];
        public void SetUIVertex(UIVertex vertex, int index) => vertices[index] = vertex;
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
