// Small working replacement for the EasyTouch input library, written from what the scripts call:
// On_TouchStart when the pointer goes down, with the object under it (2D collider first, then a 3D
// ray), and On_Swipe on each frame the pointer is held and moving, with its direction and angle.
using System;
using UnityEngine;

public class EasyTouch
{
	public enum SwipeDirection { None, Left, Right, Up, Down }
	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public static event TouchStartHandler On_TouchStart;
	public static event SwipeHandler On_Swipe;

	internal static void Process()
	{
		Vector3 delta = Input.mousePosition - Input.previousPosition;
		if (Input.GetMouseButtonDown(0))
			Raise(On_TouchStart, new Gesture { position = Input.mousePosition, pickedObject = Pick(Input.mousePosition) });
		else if (Input.GetMouseButton(0) && delta.magnitude > 0)
		{
			var swipe = Math.Abs(delta.x) >= Math.Abs(delta.y) ? (delta.x > 0 ? SwipeDirection.Right : SwipeDirection.Left) : (delta.y > 0 ? SwipeDirection.Up : SwipeDirection.Down);
			Raise(On_Swipe, new Gesture { position = Input.mousePosition, deltaPosition = delta, swipe = swipe, pickedObject = Pick(Input.mousePosition) });
		}
	}

	static void Raise(Delegate handlers, Gesture gesture)
	{
		if (handlers == null) return;
		foreach (var handler in handlers.GetInvocationList())
			try { handler.DynamicInvoke(gesture); }
			catch (System.Reflection.TargetInvocationException e) { Player.LogException(e.InnerException); }
	}

	static GameObject Pick(Vector3 screen)
	{
		Camera cam = Camera.main;
		if (cam == null) return null;
		Collider2D c2 = Physics2D.At(cam.ScreenToWorldPoint(screen));
		if (c2 != null) return c2.gameObject;
		return Physics.Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit) ? hit.collider.gameObject : null;
	}
}

public class Gesture
{
	public GameObject pickedObject;
	public Vector2 position, deltaPosition;
	public EasyTouch.SwipeDirection swipe;
	public float GetSwipeOrDragAngle() => (float)(Math.Atan2(deltaPosition.y, deltaPosition.x) * 180 / Math.PI);
	/// <summary>There is no UI event system here, so no touch is over a UI element.</summary>
	public bool IsOverUIElement() => false;
}
