// Stand-in for the Unity engine's UI: texts, images and buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        // As in Unity, null is kept as an empty text.
        public string text
        {
            get => value;
            set => this.value = value ?? "";
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        /// <summary>
        /// SetNativeSize does nothing in this stub, whereas Unity resizes the image's RectTransform
        /// to its sprite's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            public void Invoke()
            {
                foreach (var call in calls.ToArray())
                {
                    try
                    {
                        call();
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }
                }
            }
        }
    }
}
