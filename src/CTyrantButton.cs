/*
 * Receives the event system's four pointer callbacks through explicit interface implementations.
 * Each forwards to a parameterless virtual method that subclasses override, and the
 * PointerEventData is dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CTyrantButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public virtual void OnPointerDown() { }
    public virtual void OnPointerUp() { }
    public virtual void OnPointerEnter() { }
    public virtual void OnPointerExit() { }

    /// <summary>
    /// Being explicit, these versions are reachable only through the interface, leaving the public
    /// names to the virtual methods.
    /// </summary>
    void IPointerDownHandler.OnPointerDown(PointerEventData inData) { OnPointerDown(); }
    void IPointerUpHandler.OnPointerUp(PointerEventData inData) { OnPointerUp(); }
    void IPointerEnterHandler.OnPointerEnter(PointerEventData inData) { OnPointerEnter(); }
    void IPointerExitHandler.OnPointerExit(PointerEventData inData) { OnPointerExit(); }
}
