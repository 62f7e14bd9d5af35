/*
 * Places the camera rig each LateUpdate relative to targetObject: an offset along the target's
 * forward and up, a look-at rotation, then an orbit by pitch and yaw around the target's parent,
 * and a final offset along the player's parent axes. AdjustCamera applies the clip and fog
 * settings, and SetupCameraByPosition derives distance and height from a camera placed by hand.
 * TurningCamera tweens yaw, pitch and backward to sway the view.
 */
using UnityEngine;


/// <summary>
/// Camera is more close to road in order to keep player at the center of sight. The moving strategy of camera depends on RoadFollower.
/// </summary>
public class FollowCamera : MonoBehaviour {

	public float distance = 7.0f;
	public float height = 3.0f;
	public float heightBackUp = 3.0f;

	/// <summary>
	/// Pulls the camera back: it is subtracted from distance and added to height, so 1 moves the
	/// camera one unit along -forward and one along up.
	/// </summary>
	public float backward;
	public float yaw = 0;
	public float pitch = 0;
	public float jumpCameraTargetHeightRatio = 0.5f;
	public float jumpCameraHeightRatio = 0.7f;
	public float cameraFarClip = 110.0f;



	public Transform cameraTransform;
	public GameObject targetObject;
	private GameObject dummyTarget;
	private GameObject dummyCamera;
	private GameObject dummyCenter;


	public float cameraBaseFront;
	public float cameraBaseHeight;
	public Color fogColor;
	public float fogDensity;
	public float fogStart;
	public float fogEnd;
	public Vector3 localOffsetAfterAiming;

	public bool shouldFollowCamera = true;
	public float skyboxRotationRatio;
	public float skyboxRotationX;

	public bool followPositionOnly;

	void Awake() {
		if (cameraTransform == null){
			// Without an assigned rig, the main camera's parent is moved, not the camera itself.
			cameraTransform = Camera.main.transform.parent;
		}
		dummyTarget = new GameObject("dummy target");
		dummyCamera = new GameObject("dummy camera");
		dummyCenter = new GameObject("dummy center");

		
	}

	public void Start(){
		if (! followPositionOnly) {
			AdjustCamera();
		}
	}

	public void AdjustCamera(){
		Camera.main.farClipPlane = cameraFarClip;
		
		RenderSettings.fogColor = fogColor;
		RenderSettings.fogDensity = fogDensity;
		RenderSettings.fogStartDistance = fogStart;
		RenderSettings.fogEndDistance = fogEnd;
	}

	/// <summary>
	/// Aims at the point 10 units along the camera's forward. With forward (0, -0.6, 0.8) the
	/// camera sits 6 above and 8 behind that point, so height = 6 and distance = -8;
	/// cameraBaseFront and cameraBaseHeight give that point relative to the object named Player.
	/// </summary>
	public void SetupCameraByPosition(){
		Vector3 direction = cameraTransform.forward.normalized;

		float y = cameraTransform.position.y + (direction.y * 10);
		float z = cameraTransform.position.z + (direction.z * 10);
		GameObject player = GameObject.Find ("Player");
		float calculatedHeight = y - player.transform.position.y;
		float calculatedFrontDistance = z - player.transform.position.z;
		cameraBaseFront = calculatedFrontDistance;
		cameraBaseHeight = calculatedHeight;

		float deltaHeight = cameraTransform.position.y - y;
		float deltaDistance = cameraTransform.position.z - z;
		distance = deltaDistance;
		height = deltaHeight;
		heightBackUp = height;
	}


	// Update is called once per frame
	void Update () {
		
	}

	private void Apply() {
		cameraTransform.position = targetObject.transform.position;
		cameraTransform.position += targetObject.transform.forward * (distance - backward);
		cameraTransform.position += targetObject.transform.up * (height + backward);
		// Turns the target's own orientation by the rotation that maps its forward onto the
		// camera-to-target direction, so the camera looks at the target while keeping roughly the
		// target's up.
		cameraTransform.rotation = Quaternion.FromToRotation(targetObject.transform.forward, targetObject.transform.position - cameraTransform.position) * Quaternion.LookRotation(targetObject.transform.forward, targetObject.transform.up);

		// Camera and target are parented to a dummy at the target's parent, so rotating that dummy
		// by pitch and yaw orbits both around the parent's origin.
		dummyCenter.transform.position = targetObject.transform.parent.position;
		dummyCenter.transform.rotation = targetObject.transform.parent.rotation;

		dummyTarget.transform.position = targetObject.transform.position;
		dummyTarget.transform.rotation = targetObject.transform.rotation;
		dummyTarget.transform.parent = dummyCenter.transform;

		dummyCamera.transform.position = cameraTransform.position;
		dummyCamera.transform.rotation = cameraTransform.rotation;
		dummyCamera.transform.parent = dummyCenter.transform;

		dummyCenter.transform.rotation = dummyCenter.transform.rotation * Quaternion.Euler(pitch, yaw, 0);

		cameraTransform.transform.position = dummyCamera.transform.position;
		cameraTransform.transform.rotation = dummyCamera.transform.rotation;

		cameraTransform.transform.localPosition += localOffsetAfterAiming.x * Player.sharedPlayer().transform.parent.right +
			localOffsetAfterAiming.y * Player.sharedPlayer().transform.parent.up + 
			localOffsetAfterAiming.z * Player.sharedPlayer().transform.parent.forward;
	}

	
	/// <summary>
	/// LateUpdate runs after every Update, so the camera uses the target's final position for the
	/// frame.
	/// </summary>
	void LateUpdate() {
		if (! shouldFollowCamera) {
			return;
		}

		Apply();
	}
}
