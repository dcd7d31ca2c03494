/*
 * Virtual joystick built on ScrollRect. While dragging, the content's anchored offset is clamped
 * to a circle whose radius is the content width times Dis. v2 holds the direction of that offset
 * as a unit vector. The constructor stores the instance in a static field.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
public class Rocker : ScrollRect
{
    private float _mRadius = 0.0f;
    private const float Dis = 50f;
    public Vector2 v2;
    public static Rocker rocker;
    Rocker()
    {
        rocker = this;
    }
    protected override void Start()
    {
        base.Start();
        _mRadius = content.sizeDelta.x * Dis;
    }
    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        var contentPosition = content.anchoredPosition;
        if (contentPosition.magnitude > _mRadius)
        {
            contentPosition = contentPosition.normalized * _mRadius;
            SetContentAnchoredPosition(contentPosition);
        }
        // Normalizing a zero offset yields zero, so v2 is zero when the stick is centered.
        v2 = content.anchoredPosition.normalized;
    }
}
