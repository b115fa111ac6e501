// Stand-in for the Unity engine, which no registry serves: the members the plug-in and host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Renderer : Component
    {
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Sprite : Object
    {
        public Color[] colors;
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // The engine calls Awake on a new component, private or not, before AddComponent returns.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        // This stand-in has no child objects: a body's parts are its components, in the order added.
        public T[] GetComponentsInChildren<T>(bool includeInactive) => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class AssetBundle : Object
    {
        string[] paths;

        // The placeholder bundle holds no art, only the paths of its assets, one a line.
        public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle
        {
            paths = new StreamReader(stream).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
        };

        public Object LoadAsset(string path, Type type)
        {
            if (!paths.Contains(path))
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(path);
            return asset;
        }
    }

    public static class Resources
    {
        // The game has no resources here; a mod library wraps this to serve its own paths.
        internal static Func<string, Type, Object> load = (path, type) => null;

        public static T Load<T>(string path) where T : Object => (T)load(path, typeof(T));
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        On = 1
    }
}
