// Stand-in for the EasyTouch asset: the joystick's message argument and the joystick object.
using UnityEngine;

public class MovingJoystick
{
    public Vector2 joystickValue;
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    /// <summary>Lets go of the finger the joystick follows; the host's joystick command holds none
    /// between commands, so there is nothing to let go of here.</summary>
    public void ResetTouchIndex()
    {
    }
}
