// Stand-in for the Unity engine: the objects, types, assets, UI and event system the scripts use.
// Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>True only for a live object, as in Unity.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>Takes the object, its components and its children out of the frame loop.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, unlike Unity, which destroys the object after
            // the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                g.components.ForEach(Destroy);
                g.transform.children.ForEach(c => Destroy(c.gameObject));
            }
        }

        // There is one scene, so nothing is unloaded.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Deactivating here does not reach children, unlike Unity, where an inactive parent also
        /// stops its children's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// SetParent only adds the transform to the new parent's list here, unlike Unity, which
        /// also removes it from its old parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, null, time);

        /// <summary>Runs the first step at once, the next after each yielded WaitForSeconds.</summary>
        public void StartCoroutine(string methodName) =>
            Engine.Step(this, methodName, (System.Collections.IEnumerator)Engine.Call(this, methodName));

        public void StopCoroutine(string methodName) =>
            Engine.timers.RemoveAll(t => t.owner == this && t.name == methodName && t.routine != null);

        public void CancelInvoke(string methodName) =>
            Engine.timers.RemoveAll(t => t.owner == this && t.name == methodName && t.routine == null);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Color
    {
        public float a;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true here, unlike Unity, where it becomes false when the clip ends.
            isPlaying = true;
            Console.WriteLine("AudioSource.Play");
        }
    }

    public struct WebCamDevice
    {
        public string name;
    }

    /// <summary>A stand-in camera: it only tells whether it plays.</summary>
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get; } = { new WebCamDevice { name = "Stand-in camera" } };
        public readonly string deviceName;
        public int width = 640, height = 480;
        public bool isPlaying { get; private set; }

        public WebCamTexture() { }

        public WebCamTexture(string deviceName) => this.deviceName = deviceName;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int height => 1920;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;
        public Material material = new Material();
    }

    public class Image : MonoBehaviour
    {
        public Color color;
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
