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
        private static readonly List<(Object Target, float Due)> _destroyLater = new List<(Object Target, float Due)>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static List<string> _drawn;
        private static string _lastLabel;

        // This frame, the first button, toggle or selection item whose text equals text is clicked.
        public static void QueueClick(string text) => _clicks.Add(text);

        // This frame, the first text field drawn after a label whose text equals label returns text.
        public static void QueueTyping(string label, string text) => _typing.Add((label, text));

        // One frame: advances Time, destroys what is due, steps each coroutine, calls Update of live behaviours, then runs
        // one IMGUI pass through onGui. Returns the controls drawn, one "<kind>: <text>" each; unconsumed input is dropped.
        public static List<string> RunFrame(Action onGui)
        {
            Time.frameCount++;
            Time.deltaTime = FrameSeconds;
            Time.time += FrameSeconds;
            DestroyDue();
            StepCoroutines();
            CallUpdates();

            _drawn = new List<string>();
            _lastLabel = null;
            Event.current = new Event { type = EventType.Repaint };
            GUI.changed = false;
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
        public static Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        internal static Coroutine StartCoroutine(IEnumerator routine, MonoBehaviour owner)
        {
            var started = new Routine(routine, owner);
            if (!started.Advance())
            {
                _routines.Add(started);
            }
            return started.Handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine routine in _routines.Where(r => ReferenceEquals(r.Owner, owner)).ToList())
            {
                routine.Handle.Finished = true;
                _routines.Remove(routine);
            }
        }

        // A new behaviour: Awake and OnEnable now, Start before its first Update.
        internal static void Register(MonoBehaviour behaviour)
        {
            _behaviours.Add(behaviour);
            CallMessage(behaviour, "Awake");
            CallMessage(behaviour, "OnEnable");
        }

        internal static void DestroyLater(Object target, float seconds) => _destroyLater.Add((target, Time.time + seconds));

        // Calls the parameterless method of that name (any access, declared on the type or a base), as Unity's messages do.
        // A method returning IEnumerator on a MonoBehaviour (e.g. Start) is run as a coroutine.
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
                object result = method.Invoke(target, null);
                if (result is IEnumerator routine && target is MonoBehaviour owner)
                {
                    StartCoroutine(routine, owner);
                }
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

        private static void DestroyDue()
        {
            foreach (var due in _destroyLater.Where(d => d.Due <= Time.time).ToList())
            {
                _destroyLater.Remove(due);
                Object.DestroyImmediate(due.Target);
            }
        }

        private static void StepCoroutines()
        {
            foreach (Routine routine in _routines.ToList())
            {
                if (routine.Owner is not null && !routine.Owner.IsAlive)
                {
                    _routines.Remove(routine);
                }
                else if (!routine.IsWaiting && routine.Advance())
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
                if (!behaviour.IsAlive || !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                if (!behaviour.Started)
                {
                    behaviour.Started = true;
                    CallMessage(behaviour, "Start");
                }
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
            private float _resumeAt;

            public Routine(IEnumerator routine, MonoBehaviour owner)
            {
                _stack.Push(routine);
                Owner = owner;
            }

            public MonoBehaviour Owner { get; }
            public Coroutine Handle { get; } = new Coroutine();

            // null, WaitForEndOfFrame and anything else wait one frame.
            public bool IsWaiting => _waitingOn switch
            {
                WaitForSeconds _ => Time.time < _resumeAt,
                AsyncOperation operation => !operation.isDone,
                Coroutine other => !other.Finished,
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
                    _resumeAt = _waitingOn is WaitForSeconds wait ? Time.time + wait.Seconds : 0f;
                    return false;
                }
                Handle.Finished = true;
                return true;
            }
        }
    }
}
