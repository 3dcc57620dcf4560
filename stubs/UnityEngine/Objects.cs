// Stand-in for the game engine (not the engine itself): objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Puts a copy of a GameObject, with copies of its components, into the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name and its children are not copied, while Unity adds
            // (Clone) to the name and copies the whole hierarchy; components here are shallow
            // copies.
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        // The object and its children leave the scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();

        // A new object stands in the active scene; the host takes prefabs back out.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent when a component is added here, unlike Unity, which calls Awake at
            // once.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.objects)
            {
                if (obj.name == name)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;
        private Vector3 offset;
        private Transform above;

        // A child keeps its offset from its parent; no parent here turns.
        public Transform parent
        {
            get { return above; }
            set { Vector3 keep = position; above = value; position = keep; }
        }

        public Vector3 position
        {
            get { return above == null ? offset : above.position + offset; }
            set { offset = above == null ? value : value - above.position; }
        }

        public Vector3 forward
        {
            get
            {
                float yaw = eulerAngles.y * MathF.PI / 180, pitch = eulerAngles.x * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        public Vector3 right
        {
            get
            {
                float yaw = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Timer { owner = this, due = Engine.time + time, method = methodName, rate = repeatRate });
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        // Calls a message such as Start or OnCollisionEnter by name, as the engine does, where the script has it.
        public void Send(string method, params object[] args)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
            {
                // Exceptions from a script reach the caller here and stop the frame, while Unity
                // logs them and goes on.
                found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    // Sounds are blank placeholders: playing one writes a line.
    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays");
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
