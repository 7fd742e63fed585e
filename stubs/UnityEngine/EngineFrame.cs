// Plain stand-in for the Unity engine (UnityEngine): EngineFrame, stand-in only — drives the engine frame by frame (time, coroutines,
// Update, one IMGUI pass) and holds the frame's queued input and drawn controls. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineFrame
    {
        private const float FrameSeconds = 1f / 60f;

        private static readonly List<string> _clicks = new List<string>();
        private static readonly List<(string Label, string Text)> _typing = new List<(string Label, string Text)>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static List<string> _drawn;
        private static string _lastLabel;

        // This frame, the first button or toggle whose text equals text is clicked.
        public static void QueueClick(string text) => _clicks.Add(text);

        // This frame, the first text field drawn after a label whose text equals label returns text.
        public static void QueueTyping(string label, string text) => _typing.Add((label, text));

        // One frame: advances Time, steps each coroutine, calls Update of live behaviours, then runs
        // one IMGUI pass through onGui. Returns the controls drawn, one "<kind>: <text>" each; unconsumed input is dropped.
        public static List<string> RunFrame(Action onGui)
        {
            Time.deltaTime = FrameSeconds;
            StepCoroutines();
            CallUpdates();

            _drawn = new List<string>();
            _lastLabel = null;
            try
            {
                onGui?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            List<string> drawn = _drawn;
            _drawn = null;
            _clicks.Clear();
            _typing.Clear();
            return drawn;
        }

        // Runs the routine now up to its first yield (as Unity does), then resumes it once a frame when what it yielded is done.
        public static void StartCoroutine(IEnumerator routine)
        {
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

        internal static void Record(string kind, string text) => _drawn?.Add(kind + ": " + text);

        internal static void NoteLabel(string text) => _lastLabel = text;

        // Consumes the first queued click on this text (controls take none while GUI.enabled is false).
        internal static bool TakeClick(string text)
        {
            if (!GUI.enabled)
            {
                return false;
            }
            return _clicks.Remove(text);
        }

        // Consumes the first queued typing whose label is the last label drawn; only the first field after a label can take it.
        internal static bool TakeTyping(out string text)
        {
            int index = GUI.enabled && _lastLabel != null ? _typing.FindIndex(t => t.Label == _lastLabel) : -1;
            _lastLabel = null;
            text = index >= 0 ? _typing[index].Text : null;
            if (index >= 0)
            {
                _typing.RemoveAt(index);
            }
            return index >= 0;
        }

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
