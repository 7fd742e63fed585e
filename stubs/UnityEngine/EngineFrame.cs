// Plain stand-in for the Unity engine (UnityEngine): EngineFrame, the stand-in's own (not in Unity) — drives the engine frame by
// frame (time, coroutines, Update, one IMGUI pass) and holds the frame's queued input and drawn controls. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineFrame
    {
        private const float FrameSeconds = 1f / 60f;

        private static readonly List<(string Input, string Text, int Nth)> _clicks = new List<(string Input, string Text, int Nth)>();
        private static readonly List<(string Input, string Label, int Nth, string Text)> _typing = new List<(string Input, string Label, int Nth, string Text)>();
        private static readonly Dictionary<string, int> _clickablesDrawn = new Dictionary<string, int>();
        private static readonly Dictionary<string, int> _labelsDrawn = new Dictionary<string, int>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static List<string> _drawn;
        private static string _lastLabel;

        // This frame, the first button or toggle whose text equals text is clicked; "<text> @N", the Nth drawn with that text.
        public static void QueueClick(string text)
        {
            (string clickable, int nth) = SplitNth(text);
            _clicks.Add(("click " + text, clickable, nth));
        }

        // This frame, the first text field drawn after a label whose text equals label returns text; "<label> @N", the field
        // after the Nth label drawn with that text.
        public static void QueueTyping(string label, string text)
        {
            (string labelText, int nth) = SplitNth(label);
            _typing.Add(("type " + label + " = " + text, labelText, nth, text));
        }

        // One frame: advances Time, steps each coroutine, calls Update of live behaviours, then runs
        // one IMGUI pass through onGui. Returns the controls drawn, one "<kind>: <text>" each; unconsumed input is warned of and dropped.
        public static List<string> RunFrame(Action onGui)
        {
            // Each frame is a fixed 1/60 s, where Unity measures the real time between frames.
            Time.deltaTime = FrameSeconds;
            // Coroutines step before Update here, while Unity resumes coroutines that yielded null
            // after all Update calls.
            StepCoroutines();
            CallUpdates();

            _drawn = new List<string>();
            _lastLabel = null;
            _clickablesDrawn.Clear();
            _labelsDrawn.Clear();
            try
            {
                // One pass a frame, while Unity calls OnGUI several times a frame, once per event
                // such as layout and repaint.
                onGui?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            List<string> drawn = _drawn;
            _drawn = null;
            foreach (string input in _clicks.Select(c => c.Input).Concat(_typing.Select(t => t.Input)))
            {
                Debug.LogWarning("No control drawn in this frame took the input: " + input);
            }
            _clicks.Clear();
            _typing.Clear();
            return drawn;
        }

        // Runs the routine now up to its first yield (as Unity does), then resumes it once a frame when what it yielded is done.
        public static void StartCoroutine(IEnumerator routine)
        {
            // A coroutine has no owner here, so it keeps running after a behaviour is destroyed;
            // Unity stops it.
            var started = new Routine(routine);
            if (!started.Advance())
            {
                _routines.Add(started);
            }
        }

        // A new behaviour: its Update is called once a frame.
        internal static void Register(MonoBehaviour behaviour) => _behaviours.Add(behaviour);

        // Calls the parameterless method of that name (any access, declared on the type or a base), as Unity's messages do.
        internal static void CallMessage(Object target, string methodName)
        {
            Type type = target.GetType();
            if (!_messages.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method is null && t != null && t != typeof(Object); t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                _messages[(type, methodName)] = method;
            }
            if (method is null)
            {
                return;
            }
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // One control a line: line breaks in its text are printed as \n.
        internal static void Record(string kind, string text) =>
            _drawn?.Add(kind + ": " + text?.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\\n"));

        internal static void NoteLabel(string text)
        {
            _lastLabel = text;
            CountDrawn(_labelsDrawn, text);
        }

        // Consumes the first queued click on this text that asks for no Nth or for this one, counted among the buttons and
        // toggles drawn with this text (controls take none while GUI.enabled is false).
        internal static bool TakeClick(string text)
        {
            int nth = CountDrawn(_clickablesDrawn, text);
            int index = GUI.enabled ? _clicks.FindIndex(c => c.Text == text && (c.Nth == 0 || c.Nth == nth)) : -1;
            if (index >= 0)
            {
                _clicks.RemoveAt(index);
            }
            return index >= 0;
        }

        // Consumes the first queued typing whose label is the last label drawn (with no Nth or with that label's: the count of
        // its text so far); only the first field after a label can take it.
        internal static bool TakeTyping(out string text)
        {
            int index = GUI.enabled && _lastLabel != null
                ? _typing.FindIndex(t => t.Label == _lastLabel && (t.Nth == 0 || t.Nth == _labelsDrawn[_lastLabel]))
                : -1;
            _lastLabel = null;
            text = index >= 0 ? _typing[index].Text : null;
            if (index >= 0)
            {
                _typing.RemoveAt(index);
            }
            return index >= 0;
        }

        // "<text> @N" (N from 1) is the text and N; any other text is itself and 0, any control of that text.
        private static (string Text, int Nth) SplitNth(string text)
        {
            int at = text.LastIndexOf(" @", StringComparison.Ordinal);
            return at >= 0 && int.TryParse(text.Substring(at + 2), NumberStyles.None, CultureInfo.InvariantCulture, out int nth) && nth > 0
                ? (text.Substring(0, at), nth)
                : (text, 0);
        }

        // Counts one more control drawn with this text in this frame and gives its number (from 1).
        private static int CountDrawn(Dictionary<string, int> drawn, string text) =>
            drawn[text] = drawn.GetValueOrDefault(text) + 1;

        private static void StepCoroutines()
        {
            foreach (Routine routine in _routines.ToList())
            {
                if (!routine.IsWaiting && routine.Advance())
                {
                    _routines.Remove(routine);
                }
            }
        }

        private static void CallUpdates()
        {
            _behaviours.RemoveAll(b => !b.IsAlive);
            foreach (MonoBehaviour behaviour in _behaviours.ToList())
            {
                if (behaviour.IsAlive)
                {
                    CallMessage(behaviour, "Update");
                }
            }
        }

        // A coroutine: a stack of IEnumerators (a yielded IEnumerator runs nested) and what it last yielded.
        private sealed class Routine
        {
            private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
            private object _waitingOn;

            public Routine(IEnumerator routine)
            {
                _stack.Push(routine);
            }

            // null and anything else wait one frame.
            public bool IsWaiting => _waitingOn switch
            {
                AsyncOperation operation => !operation.isDone,
                _ => false
            };

            // Runs until something is yielded to wait on; true when the routine has ended (an exception is logged and ends it).
            public bool Advance()
            {
                while (_stack.Count > 0)
                {
                    IEnumerator top = _stack.Peek();
                    try
                    {
                        if (!top.MoveNext())
                        {
                            _stack.Pop();
                            continue;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        _stack.Clear();
                        break;
                    }
                    if (top.Current is IEnumerator nested)
                    {
                        _stack.Push(nested);
                        continue;
                    }
                    _waitingOn = top.Current;
                    return false;
                }
                return true;
            }
        }
    }
}
