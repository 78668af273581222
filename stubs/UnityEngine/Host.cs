// A plain stand-in for the Unity engine: the host's part, which Unity's player loop does. A host
// program registers scene layouts, loads one, runs frames, holds keys and clicks UI objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        public const float Frame = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string pendingScene;
        static readonly Dictionary<string, Action> _layouts = new Dictionary<string, Action>();
        static readonly List<Action> _pointerEvents = new List<Action>();

        public static string Scene { get; private set; }
        public static bool Quitting { get; internal set; }

        // The layout creates the scene's objects and sets their inspector fields.
        public static void Register(string sceneName, Action layout) { _layouts[sceneName] = layout; }

        // Destroys every object of the loaded scene and builds the layout registered under the name.
        public static void Load(string sceneName)
        {
            pendingScene = null;
            if (!_layouts.TryGetValue(sceneName, out Action layout))
            {
                Debug.Log($"Scene '{sceneName}' has no layout");
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            Physics2D.contacts.Clear();
            Scene = sceneName;
            layout();
        }

        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void SetKey(KeyCode key, bool held) { SetButton(key.ToString(), held); }

        public static void SetButton(string buttonName, bool held)
        {
            if (held)
                Input.held.Add(buttonName);
            else
                Input.held.Remove(buttonName);
        }

        // Pointer events reach the object's handlers in the next frame, as the event system sends them.
        public static void PointerDown(GameObject target) { Pointer<IPointerDownHandler>(target, h => h.OnPointerDown(new PointerEventData())); }
        public static void PointerUp(GameObject target) { Pointer<IPointerUpHandler>(target, h => h.OnPointerUp(new PointerEventData())); }

        public static void Click(GameObject target)
        {
            PointerDown(target);
            PointerUp(target);
            Pointer<IPointerClickHandler>(target, h => h.OnPointerClick(new PointerEventData()));
        }

        static void Pointer<T>(GameObject target, Action<T> send)
        {
            _pointerEvents.Add(() =>
            {
                if (target.activeInHierarchy)
                    target.components.OfType<T>().ToList().ForEach(send);
            });
        }

        // One frame of Frame seconds, scaled by Time.timeScale.
        public static void Step()
        {
            time += Frame * Time.timeScale;
            Input.down = new HashSet<string>(Input.held.Except(Input.wasHeld));
            Input.wasHeld = new HashSet<string>(Input.held);

            foreach (var behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            _pointerEvents.ForEach(e => e());
            _pointerEvents.Clear();

            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Physics2D.Simulate();
            }
            Send("Update");

            invokes.RemoveAll(i => !Alive(i.owner));
            foreach (var call in invokes.Where(i => time >= i.due - 1e-6).ToList())
            {
                invokes.Remove(call);
                call.owner.Send(call.method);
            }
            routines.RemoveAll(r => !Alive(r.owner));
            foreach (var routine in routines.Where(r => time >= r.due - 1e-6).ToList())
            {
                routines.Remove(routine);
                Resume(routine);
            }
            Send("LateUpdate");

            destroys.ForEach(Remove);
            destroys.Clear();
            if (pendingScene != null)
                Load(pendingScene);
        }

        // Runs the coroutine to its next yield and keeps it until the wait it yields is over.
        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
                return;
            routine.due = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        static bool Alive(MonoBehaviour behaviour) { return behaviour != null && behaviour.gameObject.activeInHierarchy; }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => b.gameObject.activeInHierarchy);
        }

        static void Send(string message)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started))
                behaviour.Send(message);
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
                go.transform.children.ToList().ForEach(c => Remove(c.gameObject));
            }
        }
    }
}
