// Stand-in for Unity UI, TextMesh Pro and the EventSystems pointer handlers, since Unity cannot be had here.
// The host delivers pointer events through Engine.Click and Engine.Hover.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        // Sprites here have no pixel size, so the image keeps its own.
        public void SetNativeSize() { }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
        public VertexGradient colorGradient;
    }

    public record struct VertexGradient(Color topLeft, Color topRight, Color bottomLeft, Color bottomRight);
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
