// Stand-in for the engine's UI, events, TextMeshPro and scene loading: only the members that the game
// and its start call. Nothing is drawn; the player's `look` prints what these hold.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        private float current;

        // A new value fires onValueChanged; the same value does not.
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // What each scene holds, as the start builds it.
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene;

        // The old scene's objects go, those kept for the run stay, and the named scene's objects are
        // made; they wake once all are made, and start before the next frame.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject o in Engine.objects)
                if (o.live && !o.root.persistent) Object.Destroy(o);
            Engine.Flush();
            activeScene = sceneName;
            Engine.waking = new List<Component>();
            scenes[sceneName]();
            List<Component> waking = Engine.waking;
            Engine.waking = null;
            waking.ForEach(Engine.Awake);
            Engine.StartAll();
        }
    }
}
