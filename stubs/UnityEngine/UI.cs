// Stand-in for Unity's uGUI (UnityEngine.UI: Text, Image, Shadow, Button, Canvas) and UnityEngine.Events (UnityEvent, UnityAction).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // An exception in a listener is logged, as Unity does, and the other listeners still run.
        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
            {
                try
                {
                    call();
                }
                catch (System.Exception e)
                {
                    Engine.ReportException(e is System.Reflection.TargetInvocationException t ? t.InnerException : e, "a button's listener");
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Shadow : Behaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
    }

    /// <summary>
    /// Unlike Unity's Button, this one has no interactable state or transition. Only onClick is
    /// modelled.
    /// </summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Canvas : Behaviour
    {
    }
}
