using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the gun by mouse on every platform except Android, and by touch with smoothing on Android.
/// </summary>
public class GunRotationOnTouch : MonoBehaviour {

	private Touch touch;//player touch

	public EventSystem eventSystem;//evnt sustem to check current touches on buttons
	public enum RotationAxes {
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	float rotationY = 0F;

	private float rotationX;
	public float rotx ;
	private float roty ;
	public float speed = 1.0f; // the speed of rotation
	public float speed_zoomed = 0.06f; // the speed of rotation when zoomed
	
	private float xSmooth;//rotation x smooth
	private float ySmooth;//rotation y smooth
	private float xVelocity;//rotation x velocity
	private float yVelocity;//rotation y velocity
	public float smoothTime=0.3f;//smothe time
	
	public float minRotY = -60.0F;//range of rotation in y
	public float   maxRoty = 60.0F;//range of rotation in y
	
	public float minRotx = -30.0F;//range of rotation in x
	public float   maxRotx = 30.0F;//range of rotation in x
	
		private bool isZoomed = false;//bool for zoom or not
	private Ray ray;//ray from touch
	private RaycastHit hit;//raycast hit
		
		void Start () {
		speed = Constants.senstivity;//senstivity according to save preffs
	}
	//below function zoom
	private void HandleZoomButton_Clicked_Event() {
		isZoomed = !isZoomed;
	}
	void Update (){
		// Read every frame so a sensitivity change takes effect during play.
		speed = Constants.senstivity;
		
		if (Application.platform != RuntimePlatform.Android ) {//if runtime is not android
			if (axes == RotationAxes.MouseXAndY) {//it is coming from playermove
				
				// Yaw is current yaw plus the mouse delta and is never clamped; only pitch is kept
				// within minimumY..maximumY.
				rotationX = transform.localEulerAngles.y + Input.GetAxis ("Mouse X") * sensitivityX;
				
				rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				// Pitch is negated so moving the mouse up tilts the view up.
				transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			}
			
			else if (axes == RotationAxes.MouseX) {
				
				transform.Rotate (0, Input.GetAxis ("Mouse X") * -sensitivityX, 0);
			}
			
			else {
				rotationY += Input.GetAxis ("Mouse Y") * -sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3 (-rotationY, transform.localEulerAngles.y, 0);
			}
		}

		if (Application.platform == RuntimePlatform.Android){//if runtime platform is android
			if (Input.touchCount > 0 && !Constants.gamepause && !Constants.gamecomplete && !Constants.gameover && !Constants.settingPressed) {//if scene is not paused gameover settingpressed
				// Touches steer only while the selected UI object is named "TouchArea". Any other
				// selection, or none, returns before the smoothing below, so the gun holds still
				// that frame.
				if(eventSystem.currentSelectedGameObject==null || eventSystem.currentSelectedGameObject.name!="TouchArea"){//if current game object name is not touch area
					return;//return
				}
				for (int i=0; i<Input.touchCount; i++) {
					
					touch = Input.GetTouch (i);
					ray = Camera.main.ScreenPointToRay (touch.position);
					
					/*
				.deltaPosition Õ Delta position since last change.
				*/
					if (touch.position.x > Screen.width / 4) {
						// Only touches right of the first screen quarter turn the gun, e.g. x >
						// 320 on a 1280 wide screen, which leaves the left side for other
						// controls.
						rotx -= touch.deltaPosition.x * speed;
						
						roty += touch.deltaPosition.y * speed;
					}
					
					// Pitch target is clamped to minRotY..maxRoty; yaw target rotx is not clamped.
					roty = Mathf.Clamp (roty, minRotY, maxRoty);	
					
					
				}
				
				
				
			}
			// SmoothDamp eases toward the targets over about smoothTime (0.3 s). It also runs with
			// no touch, so the gun keeps settling after the finger lifts.
			xSmooth=Mathf.SmoothDamp(xSmooth,rotx,ref xVelocity,smoothTime);
			ySmooth=Mathf.SmoothDamp(ySmooth,roty,ref yVelocity,smoothTime);
			transform.localEulerAngles = new Vector3(-ySmooth,-xSmooth,0);
			
		}

		}
}
