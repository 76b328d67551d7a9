using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Also runs in the editor, so sizes update while the UI is laid out.
/// </summary>
[ExecuteInEditMode]
public class ScaleFont : MonoBehaviour
{
    [Range(1f, 100f)]
    public float ratio = 1f;

    private Text text;

	// Use this for initialization
	void Start ()
    {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    void OnGUI()
    {
        // Font size follows screen width. A width of 1080 with ratio 20 gives 54, and the cast
        // drops any fraction. The Range attribute and the default keep the divisor at 1 or more.
        text.fontSize = (int)(Screen.width / ratio);
    }
}
