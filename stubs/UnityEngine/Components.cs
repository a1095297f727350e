// Stand-in for Unity's built-in components: Camera, AudioSource and AudioListener (playing lasts the
// clip's length in real time), ParticleSystem, Renderer and MeshRenderer, Canvas and CanvasGroup.

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60;

        /// <summary>0..1 across the view, z the distance in front (negative behind).</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = Screen.width / (float)Screen.height;
            if (System.Math.Abs(local.z) < 1e-6f)
                return new Vector3(0.5f, 0.5f, 0);
            return new Vector3((local.x / (local.z * h * aspect) + 1) / 2, (local.y / (local.z * h) + 1) / 2, local.z);
        }

    }

    public sealed class AudioSource : Behaviour
    {
        float startedAt = float.NegativeInfinity;
        bool paused;
        float pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }

        /// <summary>
        /// Worked out from real time since Play, so a source switched off and back on within the
        /// clip's length still counts as playing, where Unity's would have stopped.
        /// </summary>
        public bool isPlaying =>
            !paused && clip != null && isActiveAndEnabled && (loop ? startedAt > float.NegativeInfinity : Time.realtimeSinceStartup - startedAt < clip.length);

        public void Play()
        {
            paused = false;
            startedAt = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            paused = false;
            startedAt = float.NegativeInfinity;
        }

        public void Pause()
        {
            if (!isPlaying)
                return;
            paused = true;
            pausedAt = Time.realtimeSinceStartup;
        }

        public void UnPause()
        {
            if (!paused)
                return;
            paused = false;
            startedAt += Time.realtimeSinceStartup - pausedAt;
        }

    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only a flag: unlike Unity's, a system played here never ends by itself, even when it
        /// does not loop.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        bool enabledValue = true;

        public bool enabled { get => enabledValue; set => enabledValue = value; }
    }

    public sealed class MeshRenderer : Renderer { }



    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
