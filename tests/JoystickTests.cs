// The joysticks in the example's JoystickExample scene, driven as the event system calls them.
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// xUnit creates a new instance for each test, so every test starts from a freshly loaded
/// JoystickExample.
/// </summary>
public class JoystickTests : Scene
{
    public JoystickTests() => Load("JoystickExample");

    static T Stick<T>(string name) => Object(name).GetComponent<T>();
    /// <summary>
    /// The event carries only a position, since the tests call the handlers directly.
    /// </summary>
    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };
    static Vector2 Anchored(Transform t) => ((RectTransform)t).anchoredPosition;

    [Fact]
    public void Fixed_handle_follows_the_drag_within_the_radius_and_release_zeroes_it()
    {
        FixedJoystick stick = Stick<FixedJoystick>("FixedJoystick");
        // A press 50 right of center gives Horizontal 0.5 and the handle at (50, 0), so full input
        // sits at 100. The drag straight up to (200, 500) clamps Vertical to 1 and the handle's y
        // to 100.
        stick.OnPointerDown(At(250, 300));
        Assert.Equal(0.5f, stick.Horizontal, 3);
        Assert.Equal(new Vector2(50, 0), Anchored(stick.handle));
        stick.OnDrag(At(200, 500));
        Assert.Equal(1f, stick.Vertical, 3);
        Assert.Equal(100f, Anchored(stick.handle).y, 3);
        stick.OnPointerUp(At(200, 500));
        Assert.Equal(0f, stick.Vertical);
        Assert.Equal(Vector2.zero, Anchored(stick.handle));
    }

    [Fact]
    public void Floating_appears_under_the_touch_and_hides_on_release()
    {
        FloatingJoystick stick = Stick<FloatingJoystick>("FloatingJoystick");
        Assert.False(stick.background.gameObject.activeSelf);
        stick.OnPointerDown(At(600, 350));
        Assert.True(stick.background.gameObject.activeSelf);
        // The background jumps to the press point, and later input is measured from there: 50 to
        // the right gives 0.5.
        Assert.Equal(new Vector3(600, 350, 0), stick.background.position);
        stick.OnDrag(At(650, 350));
        Assert.Equal(0.5f, stick.Horizontal, 3);
        stick.OnPointerUp(At(650, 350));
        Assert.False(stick.background.gameObject.activeSelf);
    }

    [Fact]
    public void Dynamic_drags_its_background_past_the_threshold_and_takes_a_negative_one_as_positive()
    {
        DynamicJoystick stick = Stick<DynamicJoystick>("DynamicJoystick");
        Assert.False(stick.background.gameObject.activeSelf);
        stick.OnPointerDown(At(880, 300));
        // Dragging 320 past the press at 880 moves the background to 1100, trailing the pointer by
        // 100, while Horizontal stays clamped at 1.
        stick.OnDrag(At(1200, 300));
        Assert.Equal(1100f, stick.background.position.x, 3);
        Assert.Equal(1f, stick.Horizontal, 3);
        stick.OnPointerUp(At(1200, 300));
        Assert.False(stick.background.gameObject.activeSelf);

        // A threshold of -0.5 acts as 0.5. An 80-unit drag moves the background from 880 to 910,
        // trailing 960 by 50.
        stick.MoveThreshold = -0.5f;
        stick.OnPointerDown(At(880, 300));
        stick.OnDrag(At(960, 300));
        Assert.Equal(910f, stick.background.position.x, 3);
    }

    [Fact]
    public void Variable_behaves_as_its_joystick_type()
    {
        VariableJoystick stick = Stick<VariableJoystick>("VariableJoystick");
        stick.OnPointerDown(At(600, 800));
        // In its starting type, the background stays at (540, 800) when pressed and remains shown
        // after release.
        Assert.Equal(new Vector3(540, 800, 0), stick.background.position);
        stick.OnPointerUp(At(600, 800));
        Assert.True(stick.background.gameObject.activeSelf);

        stick.joystickType = JoystickType.Floating;
        stick.OnPointerDown(At(600, 850));
        Assert.Equal(new Vector3(600, 850, 0), stick.background.position);
        // As Floating, the background keeps its press point even with the pointer 300 units away.
        stick.OnDrag(At(900, 850));
        Assert.Equal(new Vector3(600, 850, 0), stick.background.position);
        stick.OnPointerUp(At(900, 850));
        Assert.False(stick.background.gameObject.activeSelf);

        stick.joystickType = JoystickType.Dynamic;
        stick.OnPointerDown(At(600, 850));
        // As Dynamic, the background trails the drag to 900 by 100 and ends at 800.
        stick.OnDrag(At(900, 850));
        Assert.Equal(800f, stick.background.position.x, 3);
    }

    [Fact]
    public void AxisOptions_leave_the_other_axis_at_zero()
    {
        FixedJoystick stick = Stick<FixedJoystick>("FixedJoystick");
        // The axis option is applied on each input, so switching to Vertical takes effect at the
        // next drag to the same point.
        stick.axisOptions = AxisOptions.Horizontal;
        stick.OnPointerDown(At(250, 350));
        Assert.Equal(0.5f, stick.Horizontal, 3);
        Assert.Equal(0f, stick.Vertical);
        stick.axisOptions = AxisOptions.Vertical;
        stick.OnDrag(At(250, 350));
        Assert.Equal(0f, stick.Horizontal);
        Assert.Equal(0.5f, stick.Vertical, 3);
    }

    [Fact]
    public void JoystickPlayerExample_pushes_its_body_across_x_and_z_each_physics_step()
    {
        Stick<VariableJoystick>("VariableJoystick").OnPointerDown(At(600, 880));
        Frames.Run(1);
        Rigidbody body = Stick<Rigidbody>("Player");
        // The press at (600, 880) is 60 and 80 from the center (540, 800), giving axes 0.6 and
        // 0.8. Scaled by 1000 and the 0.02 step, these become velocities 12 and 16. One step then
        // moves x to 540 + 12 × 0.02 and z to 16 × 0.02, while y stays at 1400.
        Assert.Equal(0.6f * 1000 * 0.02f, body.velocity.x, 3);
        Assert.Equal(0.8f * 1000 * 0.02f, body.velocity.z, 3);
        Assert.Equal(540 + 12 * 0.02f, body.transform.position.x, 3);
        Assert.Equal(16 * 0.02f, body.transform.position.z, 3);
        Assert.Equal(1400f, body.transform.position.y);
    }
}
