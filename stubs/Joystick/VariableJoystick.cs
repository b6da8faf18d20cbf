// Stand-in for the outside on-screen joystick package: the variable joystick, which adds nothing that
// src/ calls to the base class.
public class VariableJoystick : Joystick
{
}
