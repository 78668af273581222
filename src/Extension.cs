/*
 * Adds a BindEvent extension that puts a UIEventHandler on a GameObject when needed and subscribes
 * an action to the handler event for the chosen UIEvent.
 */
using UnityEngine;

public static class Extension
{
    public static void BindEvent(this GameObject obj, System.Action act, UIEvent evt = UIEvent.Click)
    {
        UIEventHandler uiEvent =  Util.GetOrAddComponent<UIEventHandler>(obj);

        switch (evt)
        {
            case UIEvent.Click:
                // Removing before adding keeps a single subscription when the same delegate is
                // bound twice; other UIEvent values subscribe nothing.
                uiEvent.OnClickHandler -= act;
                uiEvent.OnClickHandler += act;
                break;
            case UIEvent.Pressed:
                uiEvent.OnPressedHandler -= act;
                uiEvent.OnPressedHandler += act;
                break;
            case UIEvent.PointerDown:
                uiEvent.OnPointerDownHandler -= act;
                uiEvent.OnPointerDownHandler += act;
                break;
            case UIEvent.PointerUp:
                uiEvent.OnPointerUpHandler -= act;
                uiEvent.OnPointerUpHandler += act;
                break;
        }
    }
}
