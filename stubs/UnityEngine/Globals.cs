// Stand-in for Unity's static services: Time (a frame is a fixed 1/60 s of real time), Random
// (seedable), Application, Screen, Cursor, Input (keys the host presses), SystemInfo, QualitySettings,
// Resources and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Engine.FrameTime;
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            realtimeSinceStartup += unscaledDeltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = timeSinceLevelLoad = 0;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>min included, max excluded (min when they meet).</summary>
        public static int Range(int min, int max) => max > min ? min + rng.Next(max - min) : max < min ? min - rng.Next(min - max) : min;

        /// <summary>min and max both included.</summary>
        public static float Range(float min, float max) => min + rng.Next(0, (1 << 24) + 1) / (float)(1 << 24) * (max - min);

        public static float value => Range(0f, 1f);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Switchable: the device's connection as the scripts see it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Where saves go; the host and tests point it at a folder of their own.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "Assembly-CSharp");
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Quit only raises the engine's flag here and the process keeps running; in a Unity player
        /// build it closes the application.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
        Alpha8, Alpha9, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow,
        DownArrow, RightArrow, LeftArrow, LeftShift, Mouse0, Mouse1
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    /// <summary>The device; tests set its memory and cores.</summary>
    public static class SystemInfo
    {
        public static int systemMemorySize { get; set; } = 4096;
        public static int processorCount { get; set; } = 8;
        public static string deviceUniqueIdentifier { get; set; } = "device-0001";
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit { get; set; }
        public static int antiAliasing { get; set; }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        /// <summary>A blank asset named by its path, the same one each time: the art is not here.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Every path yields an asset here, even one that names nothing, unlike Unity, which
            // returns null when no resource of that type exists at the path.
            if (!loaded.TryGetValue((typeof(T), path), out Object asset))
            {
                asset = (T)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                loaded[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogWarning discard the message in this stub, unlike Unity, which writes both to
        /// the console and log; only LogError reaches any output, as standard error.
        /// </summary>
        public static void Log(object message) { }
        public static void LogWarning(object message) { }
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
