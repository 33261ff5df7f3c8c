/*
 * Base of the on-screen joysticks: pointer down and drag put the handle inside the background and
 * give Horizontal and Vertical from -1 to 1; release puts both back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }

    public AxisOptions axisOptions = AxisOptions.Both;
    public RectTransform background = null;
    public RectTransform handle = null;

    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // A screen-space canvas has no camera.
        Camera cam = null;
        Vector2 radius = background.sizeDelta / 2;
        input = (eventData.position - (Vector2)background.position) / radius;
        if (axisOptions == AxisOptions.Horizontal)
            input = new Vector2(input.x, 0f);
        if (axisOptions == AxisOptions.Vertical)
            input = new Vector2(0f, input.y);
        HandleInput(input.magnitude, input.normalized, radius, cam);
        handle.anchoredPosition = input * radius;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1)
            input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)background.parent.position;
    }
}
