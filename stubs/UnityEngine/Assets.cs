// Stand-in for Unity's assets: Sprite, AudioClip, AnimationClip. The
// art and sound are not here: each is a blank asset with a name (and a clip with a length).

namespace UnityEngine
{
    public class Sprite : Object { }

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
}
