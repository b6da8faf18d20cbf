/*
 * Uses the base Joystick behaviour unchanged, with no members of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick {
}
