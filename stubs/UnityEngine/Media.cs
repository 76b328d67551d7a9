// Stand-in for the Unity engine's rendering, animation and audio: SpriteRenderer, Sprite,
// LineRenderer, Animation, AnimationState, AudioSource and AudioClip. Nothing is drawn; they keep
// their values, and a sound played, paused or resumed is printed with its clip's name.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Art is a blank placeholder with a name.</summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public bool useWorldSpace;
        public float startWidth, endWidth;
        public Color startColor, endColor;
        public int positionCount => positions.Length;

        public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1, time, length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        /// <summary>The host gives the object its clips, as the inspector would.</summary>
        public void AddClip(string clipName, float length) =>
            states[clipName] = new AnimationState { name = clipName, length = length };

        public AnimationState this[string clipName] => states.TryGetValue(clipName, out AnimationState state) ? state : null;

        public bool Play(string clipName)
        {
            playing = states.ContainsKey(clipName) ? clipName : playing;
            return playing == clipName;
        }

        public bool IsPlaying(string clipName) => playing == clipName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        bool paused;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Host.Print($"sound: play {clip?.name} (pitch {pitch})");
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
            Host.Print($"sound: pause {clip?.name}");
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
            Host.Print($"sound: unpause {clip?.name}");
        }
    }
}
