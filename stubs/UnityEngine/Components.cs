// Stand-in for the Unity engine's scripting API (UnityEngine): the components and assets that the
// scripts use. Nothing is drawn or heard: sounds played are written to the log.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;

        // In pixels from the bottom left: the transform's position and scale are fractions of the
        // screen, and pixelInset is added to them.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x,
                p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
                s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            PlayClipAtPoint(clip, transform.position);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("Sound: " + (clip ? clip.name : "none"));
        }
    }

    // With no art, every clip lasts one second of the scaled clock.
    public class Animation : Behaviour
    {
        string clip;
        float end;

        public void Play(string animation)
        {
            clip = animation;
            end = Time.clock + 1;
        }

        public bool IsPlaying(string name)
        {
            return clip == name && Time.clock < end;
        }
    }
}
