/*
 * Stand-in for Unity's UI (UnityEngine.UI: Text, Image, Button, Toggle, Selectable), its
 * EventSystem (the selected object) and the empty UnityEngine.Audio namespace. Nothing is drawn.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        /// <summary>
        /// Reads only the flag, unlike Unity, where a parent CanvasGroup that blocks interaction
        /// also makes this false.
        /// </summary>
        public bool IsInteractable() { return interactable; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable { public bool isOn; }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
