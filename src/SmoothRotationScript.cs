using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Smooth mouse look.
/// When added to an object, it will enable free-roaming style mouselook, as seen in many first-person games.
/// </summary>
public class SmoothRotationScript : MonoBehaviour
{
	/// <summary>
	/// Which axes to rotate around.
	/// </summary>
	public RotationAxes axes = RotationAxes.MouseXAndY;

	/// <summary>
	/// Enumeration of rotation axes.
	/// </summary>
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}

	/// <summary>
	/// Horizontal sensitivity.
	/// </summary>
	public float sensitivityX = 15f;

	/// <summary>
	/// Vertical sensitivity.
	/// </summary>
	public float sensitivityY = 15f;

	/// <summary>
	/// Minimum rotation on the Y axis.
	/// </summary>
	public float minimumX = -360f,maximumX = 360f;
	public float minimumY = -60f;

	/// <summary>
	/// Maximum rotation on the Y axis.
	/// </summary>
	public float maximumY = 60f;
	float rotationY = 0f;
	float rotationX = 0f;

	public float speed = 1; 
	public float speed_zoomed = 0.06f;
	public float smoothTime = 0.3f;
	public float rotx,minRotY = -60,maxRoty = 60,minRotx = -30,maxRotx = 30;
	private float roty;
	
	private float xSmooth, ySmooth;
	private float xVelocity,yVelocity;
	bool isZoomed;
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Sensitivity is read from Constants here and again every frame, so a changed setting applies
	/// at once.
	/// </summary>
	void Start(){
		speed = Constants.senstivity;
	}
	void HandleZoomButton_Clicked_Event(){
		isZoomed =! isZoomed;
	}

	void Update (){

		speed = Constants.senstivity;
		//For PC
		if(Application.platform != RuntimePlatform.Android){
			// Off Android the mouse drives the view; pitch is kept within minimumY to maximumY,
			// which is -60 to 60 by default.
			if(axes == RotationAxes.MouseXAndY)
			{
				// Read the mouse input axis
				rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.MouseX)
			{
				// This mode turns by the opposite sign of the MouseXAndY mode.
				transform.Rotate(0, Input.GetAxis("Mouse X") * -sensitivityX, 0);
			}
			else
			{
				rotationY += Input.GetAxis("Mouse Y") * -sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
			}
		
		
		//For Android
		if(Application.platform == RuntimePlatform.Android){
			// Touch aiming is ignored while paused, finished, failed or in settings, but the
			// smoothing below still runs.
			if(Input.touchCount > 0 && !Constants.gamepause && !Constants.gamecomplete && !Constants.gameover && !Constants.settingPressed){
				// Every touch adds its own drag, so two fingers moving together turn the view
				// twice as fast.
				for (int i=0; i<Input.touchCount ; i++) {
					Touch touch = Input.GetTouch (i);	
					ray = Camera.main.ScreenPointToRay(touch.position);
					
					rotx -= touch.deltaPosition.x*speed;
					roty += touch.deltaPosition.y*speed;
					rotx = Mathf.Clamp(rotx, minRotx, maxRotx);
					roty = Mathf.Clamp(roty, minRotY, maxRoty);

				}
			}
			// Smoothing runs every frame, even without touches, so the view keeps easing toward
			// the last target.
			xSmooth = Mathf.SmoothDamp(xSmooth,rotx,ref xVelocity,smoothTime);
			ySmooth = Mathf.SmoothDamp(ySmooth,roty,ref yVelocity,smoothTime);
			// Both angles are negated, so dragging right turns right and dragging up looks up.
			transform.localEulerAngles= new Vector3(-ySmooth,-xSmooth,0);
		}

	}
}
