using UnityEngine;

// The opponents' driving. Each opponent script derives from it with its own type, so that each
// keeps its own statics.
public class AI_Car<T> : MonoBehaviour {

	// Finish time, set by FinishLineScript; 0 while the car is still racing.
	[System.NonSerialized]
	public static float RaceFinishTime;

	// The last checkpoint passed, and that plus the lap bonus, set by checkPoints.
	[System.NonSerialized]
	public static int position;
	[System.NonSerialized]
	public static int carPosition;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;

	// The track's checkpoints, in the order they are driven.
	public Transform[] waypoints;

	public float EngineTorque = 300f;
	public float MaxSteerAngle = 30f;

	private int currentWaypoint;
	private bool stopped;

	public virtual void Start(){
		RaceFinishTime = 0;
		position = 0;
		carPosition = 0;
		currentWaypoint = 0;
		stopped = false;
	}

	public virtual void Update(){
		if(!MyCar.Go || stopped)
			return;
		// Steer toward the next waypoint: full lock when it lies straight to the side.
		Vector3 target = transform.InverseTransformDirection(waypoints[currentWaypoint].position - transform.position);
		float steer = MaxSteerAngle * target.x / target.magnitude;
		FrontLeftWheel.steerAngle = steer;
		FrontRightWheel.steerAngle = steer;
		FrontLeftWheel.motorTorque = EngineTorque;
		FrontRightWheel.motorTorque = EngineTorque;
	}

	public virtual void OnTriggerEnter(Collider other){
		for(int i = 0; i < waypoints.Length; i++){
			if(waypoints[i] == other.transform)
				currentWaypoint = (i + 1) % waypoints.Length;
		}
	}

	public virtual void stopCar(){
		stopped = true;
		FrontLeftWheel.motorTorque = 0;
		FrontRightWheel.motorTorque = 0;
		rigidbody.velocity = Vector3.zero;
	}
}
