// Stand-in for the Unity engine's player loop, which the host program calls in the engine's place:
// a frame sends Start, Update and OnGUI as Unity does, and moves the tweens on by Step.
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float Step = 0.02f;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyCode> pressed = new List<KeyCode>();
        static bool mouseDown, mouseUp;

        /// <summary>Empties the loop for a new scene: its objects and running tweens are dropped.</summary>
        public static void Clear()
        {
            behaviours.Clear();
            pressed.Clear();
            mouseDown = mouseUp = false;
            DOTween.Clear();
        }

        /// <summary>The next frame sees the key in Input.GetKeyDown and sends OnGUI a KeyDown event with it.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
        public static void PressMouse() { mouseDown = true; }
        public static void ReleaseMouse() { mouseUp = true; }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            if (behaviour.gameObject.activeInHierarchy)
            {
                Activate(behaviour, true);
            }
        }

        internal static void Activate(MonoBehaviour behaviour, bool active)
        {
            if (active && !behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            behaviour.Send(active ? "OnEnable" : "OnDisable");
        }

        public static void Frame()
        {
            Input.keys = pressed.ToArray();
            Input.mouseDown = mouseDown;
            Input.mouseUp = mouseUp;
            pressed.Clear();
            mouseDown = mouseUp = false;

            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            Send(all, "Update");
            DOTween.Step(Step);
            foreach (KeyCode key in Input.keys)
            {
                Event.current = new Event { type = EventType.KeyDown, keyCode = key };
                Send(all, "OnGUI");
            }
            Input.keys = new KeyCode[0];
            Input.mouseDown = Input.mouseUp = false;
        }

        static void Send(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    b.Send(message);
                }
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
            {
                Frame();
            }
        }
    }
}
