/*
 * Swaps the cursor image while the left mouse button is held. Update polls button 0 and calls the
 * private delegates: a press sets the down texture and a release sets the normal one, both as
 * software cursors with the hotspot at the top-left corner. The handlers are attached in OnEnable
 * and removed in OnDisable, so a disabled component leaves the cursor alone.
 */
using UnityEngine;

public class MouseDownOn : MonoBehaviour
{
    private delegate void MouseDown();
    private delegate void MouseUp();
    private MouseDown mouseDown;
    private MouseUp mouseUp;

    public Texture2D normal;
    public Texture2D down;

    void OnEnable()
    {
        mouseDown += new MouseDown(InputMouseDown);
        mouseUp += new MouseUp(InputMouseUp);
    }


    void OnDisable()
    {
        // Removal matches delegates by target and method, so a new delegate instance still
        // detaches the one added in OnEnable, and repeated enable cycles keep a single
        // subscription.
        mouseDown -= new MouseDown(InputMouseDown);
        mouseUp -= new MouseUp(InputMouseUp);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (mouseDown != null)
            {
                mouseDown();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (mouseUp != null)
            {
                mouseUp();
            }
        }
    }

    void InputMouseDown()
    {
        UnityEngine.Cursor.SetCursor(down, Vector2.zero, CursorMode.ForceSoftware);
    }

    void InputMouseUp()
    {
        UnityEngine.Cursor.SetCursor(normal, Vector2.zero, CursorMode.ForceSoftware);
    }
}
