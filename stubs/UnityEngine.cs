// Stand-in for the Unity engine (not served by any registry): only the engine members that the
// game's scripts call, plus what the example needs to build a scene. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A scene object: keeps its active flag and the components added to it.
    /// </summary>
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public string name { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Returns the first component that is of the type, or null.</summary>
        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }
    }

    /// <summary>
    /// Anything that sits on a GameObject.
    /// </summary>
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// A component that can be switched off; on by default.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Base of the game's scripts.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        // Routines that wait, each with the seconds left before it resumes.
        static readonly Dictionary<IEnumerator, float> waiting = new Dictionary<IEnumerator, float>();

        /// <summary>How many started routines wait to resume.</summary>
        public static int Waiting => waiting.Count;

        /// <summary>Runs the routine up to its first yield; Pass resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine);
        }

        /// <summary>The host's part: lets the seconds pass and resumes each routine whose wait is over.</summary>
        public static void Pass(float seconds)
        {
            foreach (IEnumerator routine in waiting.Keys.ToList())
            {
                waiting[routine] -= seconds;
                if (waiting[routine] <= 0f)
                {
                    waiting.Remove(routine);
                    Resume(routine);
                }
            }
        }

        // Runs the routine to its next yield and, unless it has ended, keeps it for what it yielded.
        static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting[routine] = routine.Current is WaitForSecondsRealtime wait ? wait.seconds : 0f;
            }
        }
    }

    /// <summary>
    /// Base of data assets.
    /// </summary>
    public class ScriptableObject
    {
    }

    /// <summary>
    /// An image asset; holds nothing here.
    /// </summary>
    public class Texture2D
    {
    }

    /// <summary>
    /// Marks a field that the scene links.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// A pause that a coroutine yields.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }

        public float seconds { get; }
    }

    /// <summary>
    /// Random whole numbers.
    /// </summary>
    public static class Random
    {
        /// <summary>Returns a number from min to max - 1.</summary>
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    /// <summary>
    /// The running game.
    /// </summary>
    public static class Application
    {
        /// <summary>Raised by Quit; the host stops once it returns. The process goes on.</summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
