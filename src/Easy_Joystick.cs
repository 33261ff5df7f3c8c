/*
 * Declares enums for joystick type and axis options.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

	public enum JoystickType{Fixed,Floating,Dynamic}
	public enum AxisOptions{Both,Horizontal,Vertical}
