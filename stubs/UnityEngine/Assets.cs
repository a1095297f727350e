// Stand-in for Unity's assets: Sprite, Texture, Texture2D, AudioClip, AnimationClip, Material. The
// art and sound are not here: each is a blank asset with a name (and a clip with a length).

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture?.name ?? "Sprite" };
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }
}
