/*
 * Drives a vehicle Rigidbody through its WheelColliders. Other code sets accelerator, steer and
 * engineStart, and sets brake through applyBreak or releaseBreak. Each frame Update turns these
 * inputs into steer angles and into either brake torque or motor torque. It also moves the center
 * of mass while braking and spins the visible wheel meshes using the rpm of one collider.
 */
using UnityEngine;

public class DriveScript : MonoBehaviour {
	public float enginePower=30f;
	public float brakeValue=0.05f;
	public float maxSteer=25.0f;
	public float divider=10f;
	
	public Transform[] frontWheels;
	public Transform[] powerWheels;
	public Transform[] wheels;
	public Transform[] visibleWheels;
	public Transform[] visibleFrontWheels;
	
	public float engineStart;
	public float power;
	public float brake, steer, busSpeed;
	
	public bool raceOn;
	
	public float accelerator;
	
	private RaycastHit hit ;
	private Ray myRay;
	
	private GameObject hudCameraObj;
	private HudCameraScript hudScript;
	private int Platform;
	private GameObject gameplay;

	public Vector3 centerOfMass_;
	public Vector3 centerOfMass_brake;
	private Vector3 CenterOfMass;
	
	// Use this for initialization
	void Start () {
		CenterOfMass = centerOfMass_;

		Platform=(int)Application.platform;
		
		hudCameraObj=GameObject.Find("Hud Camera");
		// Needs an object named "Hud Camera" that has a HudCameraScript component; Find returns
		// null otherwise, and this line then throws.
		hudScript=(HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
		
		for (int i = 0; i<frontWheels.Length; i++) {
			
			WheelCollider fc = (WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
			
			fc.steerAngle=0;
			
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// This applies the value chosen by the previous frame's brake branch, so a change in the
		// center of mass takes effect one frame later.
		GetComponent<Rigidbody>().centerOfMass = CenterOfMass;
		
		// For example, accelerator 1, enginePower 30 and engineStart 1 give 30; an engineStart of
		// 0 gives no torque at all.
		power = accelerator * enginePower * engineStart;

		
		for (int i = 0; i<frontWheels.Length; i++) {
			
			
			WheelCollider fc = (WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
			
			
			fc.steerAngle = steer;
			
			
		}
		
		if (brake>0) {
			CenterOfMass = centerOfMass_brake;
			for (int i = 0; i<frontWheels.Length; i++) {
				
				
				WheelCollider fc = (WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
				
				
				// Front wheels get half the brake torque, and power wheels get all of it. With
				// brake 50, the front wheels get 25 and the power wheels get 50.
				fc.brakeTorque = brake/2;
				
				
			}
			for (int i = 0; i<powerWheels.Length; i++) {
				
				
				WheelCollider fc = (WheelCollider) powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
				
				
				fc.brakeTorque = brake;
				
				
			}

		} else {
			CenterOfMass = centerOfMass_ ;// back for driving;
			
			for (int i = 0; i<frontWheels.Length; i++) {
				
				
				WheelCollider fc = (WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
				
				
				fc.brakeTorque =  0;
				
				
			}
			
			for (int i = 0; i<wheels.Length; i++) {
				
				
				
				GetCollider(i).brakeTorque =  0;
				
				
				
			}
			// Motor torque is set only when not braking; while braking, the power wheels keep the
			// last motorTorque they were given.
			for (int i = 0; i<powerWheels.Length; i++) {
				
				
				WheelCollider fc = (WheelCollider) powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
				
				fc.motorTorque=power;
				
				
				
			}

		}
		
		// Reads wheels[1], so wheels needs at least two entries.
		busSpeed = GetCollider(1).rpm;
		
		
		//visible
		
		for (int i = 0; i<visibleFrontWheels.Length; i++) {
			visibleFrontWheels[i].transform.localRotation = Quaternion.Euler(0, steer, 0);
			
		}
		
		for (int i = 0; i<visibleWheels.Length; i++) {
			// One rpm equals 360 degrees per 60 seconds, which is 6 degrees per second. At 100 rpm
			// the mesh turns 600 degrees per second, scaled by the frame time.
			getVisibleWheel(i).transform.Rotate(busSpeed*6*Time.deltaTime,0,0);
			
		}
	}
	
	public void applyBreak() {
		
		// Brake torque scales with mass: a 1000 kg body with brakeValue 0.05 gives 50.
		brake = GetComponent<Rigidbody>().mass * brakeValue;
		


		
	}
	
	public void releaseBreak(){
		
		brake=0f;

		
	}
	
	GameObject getWheel(int n) {
		
		return wheels[n].gameObject;
		
	}
	
	GameObject getVisibleWheel(int n) {
		
		return visibleWheels[n].gameObject;
		
	}
	
	
	/// <summary>
	/// Looks up the collider by its type name string on the wheel's object each time it is called.
	/// </summary>
	WheelCollider GetCollider(int n) {
		
		return (WheelCollider) wheels[n].transform.gameObject.GetComponent("WheelCollider");
		
	}
}
