/*
 * Moves an on-screen stick object within a radius of its start point and reports how far it is
 * pushed. Update sends touch input on Android and iPhone, or left-mouse input elsewhere, to the
 * down, drag and up handlers. A touch takes the stick only when its first raycast hits this
 * object, and that finger's id is kept until the touch ends. The down handler sets the plane and
 * offset that drag reuses, and release or game end snaps the stick back.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {
	Vector3 oldPosition;
	/// <summary>
	/// Farthest the stick may move from its start; also the divisor in GetPosition, so full reach
	/// reads as magnitude 1.
	/// </summary>
	public float radius = 3f;
	public GameObject cameraObject;
	Camera _camera;
	float dist;
	/// <summary>
	/// Id of the touch that owns the stick, or -1; only that touch drives drag and release.
	/// </summary>
	float fingerId = -1;
	/// <summary>
	/// Gap between the pressed point and the stick, kept so the stick does not jump under the
	/// finger.
	/// </summary>
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	Ray ray;
    RaycastHit hit;

	// Use this for initialization
	void Start() {
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera> ();

    }
	
	// Update is called once per frame
	void Update() {
		if (Constants.gameover || Constants.gamecomplete) {
			transform.position=oldPosition;
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			for (int i = 0; i < Input.touchCount; i++) {
				ray = _camera.ScreenPointToRay (Input.GetTouch (i).position);
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					// A touch claims the stick only if its first ray hits this object's own
					// collider.
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider != null && hit.collider.transform == transform) {
							fingerId = Input.GetTouch (i).fingerId; 
							OnMouseDownEvent (Input.GetTouch (i).position);
						}
					}			
				} else if (Input.GetTouch (i).phase == TouchPhase.Moved) {
					if (Input.GetTouch (i).fingerId == fingerId) {
                        OnMouseDragEvent(Input.GetTouch(i).position);

					}
				} else if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
					if (Input.GetTouch (i).fingerId == fingerId) {
						OnMouseUpEvent (Input.GetTouch (i).position);
						fingerId = -1;
					}
				}
			}

		}else{
			// Mouse path has no hit test, so any left press starts a drag; GetMouseButton is also
			// true on the press frame.
			ray = _camera.ScreenPointToRay (Input.mousePosition);
            if (Input.GetMouseButtonDown (0)) {
                                
				OnMouseDownEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
			}

			if (Input.GetMouseButton (0)) {
                OnMouseDragEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
            
			}

			if (Input.GetMouseButtonUp (0)) {
                OnMouseUpEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
            
			}
		}
    }

	/// <summary>
	/// Offset from rest over radius: radius 3, stick 1.5 units right gives (0.5, 0, 0).
	/// </summary>
	public Vector3 GetPosition() {
        return ((transform.position - oldPosition) / radius);
	}

	void OnMouseDownEvent( Vector2 touch )  {
        plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
        Ray touchRay = _camera.ScreenPointToRay(touch);
        float dist;
        plane.Raycast(touchRay, out dist);
        v3Offset = transform.position - touchRay.GetPoint(dist);
	}
	void OnMouseDragEvent (Vector2 touch)  {
        Ray touchRay = _camera.ScreenPointToRay(touch);
        float dist;
        plane.Raycast(touchRay, out dist);
        Vector3 v3Pos = touchRay.GetPoint(dist);
        Vector3 newClampPos = v3Pos + v3Offset;
        Vector3 clampedPosTorel = newClampPos - oldPosition;
        // Clamp example: radius 3, target 4 units right of rest places the stick 3 units right.
        transform.position = oldPosition + Vector3.ClampMagnitude(clampedPosTorel, radius);
            }

	void OnMouseUpEvent (Vector2 touch)  {
		// return the joystick to the initial location
		transform.position = oldPosition;
	}

}
