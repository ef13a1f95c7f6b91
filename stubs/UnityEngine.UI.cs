// Stand-in for Unity's UI controls (UnityEngine.UI). Not Unity: the controls keep their values,
// and a button runs its listeners when the host clicks it while it is interactable.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value, maxValue = 1;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float alphaHitTestMinimumThreshold;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // The host's click: a button that is not interactable does nothing, as with a real click.
        public bool Click()
        {
            bool clicked = interactable;
            if (clicked)
            {
                onClick.Invoke();
            }
            return clicked;
        }

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}
