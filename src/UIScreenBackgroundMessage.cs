using UnityEngine;

/// <summary>
/// Sits on the full-screen UI background collider: the touches that reach it (none of the UI took
/// them) are passed on to the scene through InputManager. backgroundGo is that object.
/// </summary>
public class UIScreenBackgroundMessage : MonoBehaviour
{
    public static GameObject backgroundGo;

    void Awake()
    {
        backgroundGo = gameObject;
    }

    void OnDestroy()
    {
        if (backgroundGo == gameObject)
        {
            backgroundGo = null;
        }
    }

    void OnPress(bool isDown)
    {
        InputManager.OnPress(UICamera.currentTouch.pos, isDown);
    }

    void OnClick()
    {
        InputManager.OnClick(UICamera.currentTouch.pos);
    }

    void OnDragStart()
    {
        InputManager.OnDragStart();
    }

    void OnDrag(Vector2 delta)
    {
        InputManager.OnDrag(delta);
    }

    void OnDragEnd()
    {
        InputManager.OnDragEnd();
    }
}
