// Stand-in for Unity's engine (UnityEngine.UI): the few uGUI widgets the game names (Button, RawImage, Image,
// Text), holding their values; Button.onClick is a UnityEvent fired by the "OnClick" message (the Player's click).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public virtual Texture mainTexture { get { return null; } }
    }
    public class RawImage : Graphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
        public override Texture mainTexture { get { return texture; } }
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
    }
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }
    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        void OnClick() { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }
}
