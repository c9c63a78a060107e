// Stand-in for Unity's rendering, UI and sound components: they keep what the scripts set; nothing is drawn or heard.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>Playing logs the clip's name; isPlaying holds until Stop or the clip's length has passed, unless looping.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float start;

        public bool isPlaying => playing && (loop || clip == null || Time.time < start + clip.length);

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            playing = true;
            start = Time.time + delay;
            Debug.Log("Sound: " + (clip == null ? "(none)" : clip.name));
        }

        public void Stop() => playing = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
    }
}
