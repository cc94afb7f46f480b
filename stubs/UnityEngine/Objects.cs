// Stand-in for the Unity engine: its objects, components and behaviours, with only the members that
// the scripts, stubs/ and example/ call. No rendering, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            foreach (var component in original.components) copy.components.Add(component.CopyTo(copy));
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>The object goes at the end of the frame. Only whole GameObjects are destroyed here.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Engine.destroyed.Add(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object is part of the loaded scene, as in Unity, until Engine.Asset makes it a prefab.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Fills each null public GUIStyle field with a style named after the field, and each
        /// null public array with an empty one, as Unity's serializer would.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields())
            {
                if (field.GetValue(component) != null) continue;
                if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle { name = field.Name });
                else if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();

        static IEnumerable<GameObject> Active() => Engine.objects.Where(g => g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        /// <summary>Runs the routine to its first yield now; the frame loop goes on with it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Resume(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
