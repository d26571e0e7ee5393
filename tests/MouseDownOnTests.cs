/*
 * Checks that MouseDownOn swaps the cursor to its down texture while the left button is held,
 * restores the normal one on release, and leaves it alone while the component is disabled.
 */
using UnityEngine;
using Xunit;

public class MouseDownOnTests : SceneTest
{
    private readonly MouseDownOn mouse;

    public MouseDownOnTests()
    {
        // The textures are set before activation so the component has them from its first frame.
        mouse = Inactive<MouseDownOn>("Cursor");
        mouse.normal = new Texture2D(8, 8);
        mouse.down = new Texture2D(8, 8);
        mouse.gameObject.SetActive(true);
        RunFrames(1);
    }

    [Fact]
    public void LeftButtonSwapsTheCursorWhileHeld()
    {
        Input.PressMouseButton(0);
        RunFrames(2);
        Assert.Same(mouse.down, UnityEngine.Cursor.texture);
        Input.ReleaseMouseButton(0);
        RunFrames(1);
        Assert.Same(mouse.normal, UnityEngine.Cursor.texture);
    }

    [Fact]
    public void DisabledComponentIgnoresThePress()
    {
        Input.ReleaseMouseButton(0);
        RunFrames(1);
        mouse.enabled = false;
        Input.PressMouseButton(0);
        RunFrames(1);
        Assert.Same(mouse.normal, UnityEngine.Cursor.texture);
    }
}
