using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen steering wheel: dragging turns it up to maximumSteeringAngle either way, letting
/// go brings it back to centre at wheelReleasedSpeed degrees a second.
/// </summary>
public class SteeringWheelScript : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float maximumSteeringAngle = 200f;
    public float wheelReleasedSpeed = 350f;

    static float clampedValue;
    float wheelAngle;
    float wheelPrevAngle;
    bool wheelBeingHeld;

    /// <summary>
    /// The wheel's angle over its maximum, -1 (full left) to 1 (full right).
    /// </summary>
    public static float GetClampedValue()
    {
        return clampedValue;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        wheelBeingHeld = true;
        wheelPrevAngle = PointerAngle(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        float angle = PointerAngle(eventData);
        // Screen angles grow anticlockwise, so a clockwise drag turns the wheel right.
        SetAngle(wheelAngle + Mathf.DeltaAngle(angle, wheelPrevAngle));
        wheelPrevAngle = angle;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        wheelBeingHeld = false;
    }

    void Update()
    {
        if (!wheelBeingHeld)
            SetAngle(Mathf.MoveTowards(wheelAngle, 0, wheelReleasedSpeed * Time.deltaTime));
    }

    float PointerAngle(PointerEventData eventData)
    {
        Vector2 fromCentre = eventData.position - new Vector2(transform.position.x, transform.position.y);
        return Mathf.Atan2(fromCentre.y, fromCentre.x) * Mathf.Rad2Deg;
    }

    void SetAngle(float angle)
    {
        wheelAngle = Mathf.Clamp(angle, -maximumSteeringAngle, maximumSteeringAngle);
        clampedValue = wheelAngle / maximumSteeringAngle;
        transform.rotation = Quaternion.Euler(0, 0, -wheelAngle);
    }
}
