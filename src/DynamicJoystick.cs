/*
 * A joystick whose background appears where the pointer goes down and hides on release. When the
 * handle is pulled past moveThreshold, the background is dragged along behind it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicJoystick : Joystick
{
	[SerializeField] private float moveThreshold = 1f;
	/// <summary>
	/// Stores the absolute value, so the threshold is never negative.
	/// </summary>
	public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = Mathf.Abs(value); } }
	protected override void Start()
	{
		// Reassigns through the setter, so a negative value set in the Inspector becomes positive.
		MoveThreshold = moveThreshold;
		base.Start();
		background.gameObject.SetActive(false);
	}
	public override void OnPointerDown(PointerEventData eventData)
	{
		background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
		background.gameObject.SetActive(true);
		base.OnPointerDown(eventData);
	}
	
	public override void OnPointerUp(PointerEventData eventData)
	{
		background.gameObject.SetActive(false);
		base.OnPointerUp(eventData);
	}
	protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
	{
		if (magnitude > moveThreshold)
		{
			// For example, magnitude 1.5, threshold 1, normalised (1,0) and radius (50,50) give a
			// shift of (25,0).
			Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
			background.anchoredPosition += difference;
		}
		base.HandleInput(magnitude, normalised, radius, cam);
	}
}
