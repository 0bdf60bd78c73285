// Stand-in for Unity's input system package, written for this project from what its scripts
// call: not Unity's code. Each action has one binding path; the host presses, releases and sets
// values by path, and every action is enabled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputActionAsset : ScriptableObject
    {
        readonly List<InputActionMap> maps = new List<InputActionMap>();

        public InputActionMap AddActionMap(string name)
        {
            InputActionMap map = new InputActionMap();
            maps.Add(map);
            return map;
        }

        public InputAction FindAction(string actionNameOrId) => maps.Select(m => m.FindAction(actionNameOrId)).FirstOrDefault(a => a != null);

        /// <summary>
        /// The button's actions raise started, then performed.
        /// </summary>
        public void press(string path)
        {
            foreach (InputAction a in bound(path))
            {
                a.press();
            }
        }

        public void release(string path)
        {
            foreach (InputAction a in bound(path))
            {
                a.release();
            }
        }

        public void setValue(string path, Vector2 value)
        {
            foreach (InputAction a in bound(path))
            {
                a.value = value;
            }
        }

        IEnumerable<InputAction> bound(string path) => maps.SelectMany(m => m.actions).Where(a => a.path == path).ToList();
    }

    public class InputActionMap
    {
        internal readonly List<InputAction> actions = new List<InputAction>();

        public InputAction AddAction(string name, string binding)
        {
            InputAction action = new InputAction(name, binding);
            actions.Add(action);
            return action;
        }

        public InputAction FindAction(string actionNameOrId) => actions.Find(a => a.name == actionNameOrId);
    }

    public class InputAction
    {
        internal readonly string path;
        internal object value;

        public InputAction(string name, string binding)
        {
            this.name = name;
            path = binding;
        }

        public string name { get; }
        public event Action<CallbackContext> started, performed, canceled;

        public TValue ReadValue<TValue>() where TValue : struct => value is TValue v ? v : default;

        internal void press()
        {
            raise(started, new CallbackContext(true, false, false));
            raise(performed, new CallbackContext(false, true, false));
        }

        internal void release() => raise(canceled, new CallbackContext(false, false, true));

        /// <summary>
        /// Each handler runs on its own, so one that throws is printed and the others still run.
        /// </summary>
        static void raise(Action<CallbackContext> handlers, CallbackContext context)
        {
            foreach (Action<CallbackContext> handler in handlers?.GetInvocationList() ?? new Delegate[0])
            {
                engine.guard(() =>
                {
                    handler(context);
                    return true;
                });
            }
        }

        public readonly struct CallbackContext
        {
            public readonly bool started, performed, canceled;

            internal CallbackContext(bool started, bool performed, bool canceled)
            {
                this.started = started;
                this.performed = performed;
                this.canceled = canceled;
            }
        }
    }
}
