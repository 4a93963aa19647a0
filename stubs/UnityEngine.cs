// A stand-in for the Unity engine: only what the project's code calls and what a host needs to load
// a scene. The host (the example, a test) sets Application.platform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// The platform the code runs on; this machine unless a host sets another.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    /// <summary>
    /// The base of components. Awake runs once, when the component's object is first active.
    /// </summary>
    public class MonoBehaviour
    {
        internal bool _awoken;
    }

    public class GameObject
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();
        private readonly string _name;
        private bool _active = true;

        public GameObject(string name)
        {
            _name = name;
            _objects.Add(this);
        }

        /// <summary>
        /// An active object of that name, or null: inactive objects are not found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return _objects.FirstOrDefault(o => o._active && o._name == name);
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            _components.Add(component);
            AwakeComponents();
            return component;
        }

        public void SetActive(bool value)
        {
            _active = value;
            AwakeComponents();
        }

        private void AwakeComponents()
        {
            foreach (MonoBehaviour component in _components.Where(c => _active && !c._awoken).ToList())
            {
                component._awoken = true;
                component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    /// <summary>
    /// The engine's bridge to a Java class. Here the class is the stand-in type whose full name is the
    /// Java name, and its methods are called by name, as JNI does.
    /// </summary>
    public class AndroidJavaClass
    {
        private readonly Type _class;

        public AndroidJavaClass(string className)
        {
            _class = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return AndroidJavaObject.Answer<ReturnType>(_class.GetMethod(methodName).Invoke(null, args));
        }
    }

    /// <summary>
    /// The engine's handle on a Java object.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly object _object;

        internal AndroidJavaObject(object javaObject)
        {
            _object = javaObject;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Answer<ReturnType>(_object.GetType().GetMethod(methodName).Invoke(_object, args));
        }

        internal static ReturnType Answer<ReturnType>(object answer)
        {
            return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject(answer) : (ReturnType)answer;
        }
    }
}
