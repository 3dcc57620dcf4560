// Stand-in for the game engine's frame loop (not the engine itself), driven frame by frame by its host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // A coroutine waiting for its time, or a method called again every rate seconds.
    public class Timer
    {
        public MonoBehaviour owner;
        public float due;
        public IEnumerator routine;
        public string method;
        public float rate;
    }

    public static class Engine
    {
        public static List<(string name, Action make)> scenes;
        public static int current;
        public static int? next;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<GameObject> destroyed = new List<GameObject>();
        public static List<Timer> timers = new List<Timer>();
        public static List<string> labels = new List<string>();
        public static float time;
        private static HashSet<(Rigidbody, Rigidbody)> touching = new HashSet<(Rigidbody, Rigidbody)>();

        // The host hands over the build list, each scene a name and what makes its objects; scene 0 loads.
        public static void Play(List<(string name, Action make)> buildList)
        {
            scenes = buildList;
            time = 0;
            Application.quit = false;
            Screen.lockCursor = false;
            Input.held.Clear();
            Load(0);
        }

        public static void Step()
        {
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Send("Update");
            }
            // Physics runs after Update here, while in Unity the physics step and its collision
            // messages come before Update.
            Physics();
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.due > time + 0.001f)
                {
                    continue;
                }
                if (timer.routine != null)
                {
                    timers.Remove(timer);
                    Resume(timer.owner, timer.routine);
                }
                else
                {
                    timer.due += timer.rate;
                    timer.owner.Send(timer.method);
                }
            }
            labels.Clear();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Send("OnGUI");
            }
            foreach (GameObject obj in objects.ToArray())
            {
                for (Transform t = obj.transform; t != null; t = t.parent)
                {
                    if (destroyed.Contains(t.gameObject))
                    {
                        objects.Remove(obj);
                        timers.RemoveAll(timer => timer.owner.gameObject == obj);
                        break;
                    }
                }
            }
            destroyed.Clear();
            Input.click = false;
            Input.mouseX = Input.mouseY = 0;
            if (next != null)
            {
                Load(next.Value);
            }
        }

        // Runs a coroutine up to its next wait.
        public static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than a WaitForSeconds fails this cast here, while in Unity yield
                // return null waits one frame.
                timers.Add(new Timer { owner = owner, due = time + ((WaitForSeconds)routine.Current).seconds, routine = routine });
            }
        }

        // Bodies move by their velocity; new contacts closer than 1 unit are told, then pushed apart to 1 unit.
        private static void Physics()
        {
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (GameObject obj in objects)
            {
                Rigidbody body = obj.GetComponent<Rigidbody>();
                if (body != null)
                {
                    body.transform.position += body.velocity * Time.deltaTime;
                    bodies.Add(body);
                }
            }
            HashSet<(Rigidbody, Rigidbody)> still = new HashSet<(Rigidbody, Rigidbody)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Transform a = bodies[i].transform, b = bodies[j].transform;
                    float distance = Vector3.Distance(a.position, b.position);
                    // Any two Rigidbodies closer than 1 unit touch here, with no colliders needed,
                    // unlike Unity, where contacts come from Collider shapes.
                    if (distance >= 1)
                    {
                        continue;
                    }
                    if (!touching.Contains((bodies[i], bodies[j])))
                    {
                        Hit(a.gameObject, b.gameObject);
                        Hit(b.gameObject, a.gameObject);
                    }
                    if (distance == 0)
                    {
                        still.Add((bodies[i], bodies[j]));
                        continue;
                    }
                    Vector3 push = (a.position - b.position) * ((1 - distance) / 2 / distance);
                    a.position += push;
                    b.position -= push;
                }
            }
            touching = still;
        }

        private static void Hit(GameObject obj, GameObject other)
        {
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Send("OnCollisionEnter", new Collision { gameObject = other });
                }
            }
        }

        // Clears the scene, with its coroutines and invokes, and makes the new one.
        private static void Load(int index)
        {
            objects.Clear();
            timers.Clear();
            touching.Clear();
            next = null;
            current = index;
            Console.WriteLine("loads " + scenes[index].name);
            scenes[index].make();
        }
    }
}
