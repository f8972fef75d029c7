/*
 * Turns a pointer drag into a knob offset that stays within radius of the knob's rest position,
 * and GetPosition reports that offset as a fraction of radius. Update sends touches on phones and
 * tablets, or the left mouse button elsewhere, to three handlers. Press builds a camera-facing
 * plane through the knob and records the grab offset. Drag projects the pointer onto that plane
 * and clamps the result, and release snaps the knob back. Press must run before drag, because drag
 * uses the plane and offset that press stores.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    /// <summary>
    /// Rest position captured in Start; all clamping and GetPosition measure from it.
    /// </summary>
    private Vector3 oldPosition;
    public GameObject cameraObject;
    private Camera _camera;
    public bool verticalMoveOnly = true;
    public bool horizontalMoveOnly;
    public float radius = 3f;
    private float dist;
    private Vector3 v3Offset;
    /// <summary>
    /// Id of the finger that grabbed the knob, or -1 while none has.
    /// </summary>
    private float fingerId = -1;
    private Plane plane;
    private float distanceOffset;
    Ray ray;
    RaycastHit hit;
    public bool joystickEnabled = true;

    void Start()
    {
        oldPosition = transform.position;
        _camera = cameraObject.GetComponent<Camera>();
    }

    void Update()
    {
        // This flag gates the whole platform branch below, touch and mouse alike.
        if(joystickEnabled)
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
                Debug.Log("Touch Count Value is " + Input.touchCount);
                for (int i = 0; i< Input.touchCount; i++)
            {
                ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
                // Only a touch that starts on this object's own collider claims the knob; its
                // later phases are matched by fingerId.
                if (Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray,out hit))
                {
                        Debug.Log(hit.collider.name);
                        Debug.Log("hitting object is " + hit.collider.name);
                        if (hit.collider != null && hit.collider.transform == transform)
                    {
                        Debug.Log("Name of collider is " + hit.collider.name);
                        fingerId = Input.GetTouch(i).fingerId;
                        OnMouseDownEvent(Input.GetTouch(i).position);
                    }
                }
                if(Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    if(Input.GetTouch(i).fingerId == fingerId)
                    {
                        OnMouseDragEvent(Input.GetTouch(i).position);
                    }
                }
                if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    if(Input.GetTouch(i).fingerId == fingerId)
                    {
                        OnMouseUpEvent(Input.GetTouch(i).position);
                        // Dropping the claim means Moved and Ended events of every finger are
                        // ignored until a new grab.
                        fingerId = -1;
                    }
                }
            }
        }
        else
        {
                ray = _camera.ScreenPointToRay(Input.mousePosition);
                // On the press frame GetMouseButton is also true, so down runs before drag in that
                // same frame; the mouse path does not test for a hit on the knob.
                if (Input.GetMouseButtonDown(0))
            {
                OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            if (Input.GetMouseButton(0))
            { 
                OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            if (Input.GetMouseButtonUp(0))
            {
                OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
        }

}

    public Vector3 GetPosition()
    {
        // Example: radius 3 and the knob held 1.5 units right of rest gives (0.5, 0, 0).
        return (transform.position - oldPosition) / (radius);
    }

    private void OnMouseDownEvent(Vector2 touch)
    {
        plane.SetNormalAndPosition(
            _camera.transform.forward,
            transform.position);
        Ray camRay = _camera.ScreenPointToRay(touch);
        float planeDist;
        plane.Raycast(camRay, out planeDist);
        v3Offset = transform.position - camRay.GetPoint(planeDist);
    }

    private void OnMouseDragEvent(Vector2 touch)
    {
        Ray camRay = _camera.ScreenPointToRay(touch);
        float planeDist;
        plane.Raycast(camRay, out planeDist);
        Vector3 currentPos = camRay.GetPoint(planeDist);
        Vector3 translation = currentPos + v3Offset;
        Vector3 goalPos = translation - oldPosition;
        // Example: rest at the origin, radius 3 and a pointer target of (4, 0, 0) clamps to (3, 0,
        // 0).
        transform.position = oldPosition + Vector3.ClampMagnitude(goalPos, radius);
        if (verticalMoveOnly)
        {
            // The axis locks run after the clamp and overwrite one local coordinate with 0.
            transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
        }
        if (horizontalMoveOnly)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }
    }

    private void OnMouseUpEvent(Vector2 touch)
    {
        transform.position = oldPosition;
    }
}
