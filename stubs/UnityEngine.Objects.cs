// Stand-in for Unity's objects and components (GameObject, Transform, Collider, MonoBehaviour), which
// the engine would hold in its scene: only what the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Puts a copy of the object and its components into the scene at position, then wakes the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)", original.tag);
            copy.transform.position = position;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>())
            {
                PlayerLoop.Call(behaviour, "Awake");
            }
            return copy;
        }

        public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// A prefab is a template outside the scene: nothing finds, updates or collides with it.
        /// </summary>
        public GameObject(string name, string tag = "Untagged", bool prefab = false)
        {
            this.name = name;
            this.tag = tag;
            transform = new Transform();
            Attach(transform);
            if (!prefab)
            {
                PlayerLoop.scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (PlayerLoop.scene.Contains(this))
            {
                PlayerLoop.Call(component, "Awake");
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.started = false;
                behaviour.routines = new List<MonoBehaviour.Routine>();
            }
            components.Add(component);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public static GameObject Find(string name) { return PlayerLoop.scene.FirstOrDefault(o => o.name == name); }

        public static GameObject FindWithTag(string tag) { return PlayerLoop.scene.FirstOrDefault(o => o.tag == tag); }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        private Transform parent;

        /// <summary>
        /// The world position: the parent's position plus the local one.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Keeps the world position, so the local position changes.
        /// </summary>
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            this.parent = parent;
            position = world;
        }

        /// <summary>
        /// Turns the position about the vertical line through point, clockwise seen from above; the
        /// camera, the only caller, turns about Vector3.up, so axis is not read.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double radians = angle * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            Vector3 d = position - point;
            position = point + new Vector3(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
        }
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal class Routine
        {
            public string name;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        internal bool started;
        internal List<Routine> routines = new List<Routine>();

        public void StartCoroutine(string methodName) { Begin(methodName, (IEnumerator)PlayerLoop.Call(this, methodName)); }

        public void StartCoroutine(IEnumerator routine) { Begin(null, routine); }

        public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.name == methodName); }

        public void StopAllCoroutines() { routines.Clear(); }

        /// <summary>
        /// Runs the coroutine at once up to its first yield, as Unity does.
        /// </summary>
        private void Begin(string name, IEnumerator body)
        {
            Routine routine = new Routine { name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        private void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = PlayerLoop.frame;
            routine.resumeAt = PlayerLoop.time + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>
        /// Resumes each coroutine whose wait is over, never in the frame it yielded in.
        /// </summary>
        internal void ResumeCoroutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < PlayerLoop.frame && routine.resumeAt <= PlayerLoop.time + 0.0001f)
                {
                    Step(routine);
                }
            }
        }
    }
}
