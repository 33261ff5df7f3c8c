/// <summary>
/// Joystick with no behaviour of its own; all input handling comes from the Joystick base class.
/// </summary>
public class FixedJoystick : Joystick
{
    // Nothing here, Fixed Joystick use base Joystick Class
}
