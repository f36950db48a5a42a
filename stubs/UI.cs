// Stand-in for Unity's UI (UnityEngine.UI): a button's click event and an image's sprite. Nothing
// is drawn; the host invokes a button's onClick where Unity would on a touch.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (var call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
