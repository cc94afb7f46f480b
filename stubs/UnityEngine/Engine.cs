// Stand-in for the Unity engine's player loop: the scenes by build index and one frame at a time,
// in Unity's order, for the host program that plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What GUI.Box or GUI.Button drew: the text, or for an empty text the style's name, the
    /// rect on the screen, and GUI.color's alpha.</summary>
    public record Drawn(string Kind, string Label, Rect Rect, float Alpha);

    public static class Engine
    {
        /// <summary>Unscaled seconds of one frame; WaitForSeconds counts it times Time.timeScale.</summary>
        public const float FrameTime = 0.02f;
        /// <summary>The scenes by build index: a name and the code that builds its objects.</summary>
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        /// <summary>What GUI drew in the last frame.</summary>
        public static readonly List<Drawn> Drawn = new List<Drawn>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int? pendingLevel;
        internal static (float x, float y)? click;

        /// <summary>Takes the object and its children out of the scene: a prefab to instantiate.</summary>
        public static GameObject Asset(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children) Asset(child.gameObject);
            return gameObject;
        }

        public static int Index(string name) => Scenes.FindIndex(scene => scene.name == name);

        /// <summary>Replaces the scene now.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
            Application.loadedLevel = index;
            Scenes[index].build();
        }

        /// <summary>A click at a screen point for the next frame's GUI.</summary>
        public static void Click(float x, float y) => click = (x, y);

        public static void Frame()
        {
            for (var starting = true; starting;)
            {
                starting = false;
                foreach (var behaviour in Behaviours().Where(b => !b.started && b.enabled))
                {
                    behaviour.started = starting = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in Behaviours()) if (Running(behaviour)) Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                var owner = coroutine.owner.gameObject;
                if (!owner.activeInHierarchy || !objects.Contains(owner)) coroutines.Remove(coroutine);
                else if ((coroutine.wait -= FrameTime * Time.timeScale) <= 0) Resume(coroutine);
            }
            Drawn.Clear();
            foreach (var behaviour in Behaviours())
            {
                if (!Running(behaviour)) continue;
                GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
                GUI.color = new Color(1, 1, 1, 1);
                Call(behaviour, "OnGUI");
            }
            click = null;
            foreach (var gameObject in destroyed.ToList()) Asset(gameObject);
            destroyed.Clear();
            if (pendingLevel is int level) Load(level);
            pendingLevel = null;
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current is WaitForSeconds delay ? delay.seconds : 0;
            if (!coroutines.Contains(coroutine)) coroutines.Add(coroutine);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Running(MonoBehaviour behaviour) =>
            behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
