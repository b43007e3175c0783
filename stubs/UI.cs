// Stand-in for the game engine's UI module, which no registry serves: the widgets the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Widgets only hold values; onClick runs its listeners in the order they were added, over a
    /// copy of the list.
    /// </summary>
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            public void Invoke()
            {
                foreach (var call in calls.ToArray())
                    call();
            }
        }
    }
}
