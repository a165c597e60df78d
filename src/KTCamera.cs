/*
 * Drives a Unity camera that first eases from its starting pose to a preset back view, then lets
 * the player orbit it by touch or mouse drag and eases it back to a stored offset from the target
 * once input stops. The offsets posDiff and angleDiff are re-recorded each time the camera settles
 * on a pose, so reverting returns to the last settled pose. SwitchCamera starts a blend between
 * the back and top presets. SetupForRagdoll makes the camera follow and face a given transform,
 * and RotateEndCamera starts a continuous spin around the target.
 */
using UnityEngine;
public class KTCamera : MonoBehaviour
{
	
	public Transform target;
	public float speed;
	public bool changeZPos;
	public Vector3 targetPos;
	public Vector3 targetRotation;
	public Vector3 topTargetPos;
	public Vector3 topTargetRotation;
	public Transform targetTransform;
	/// <summary>
	/// Set by every orbit step and cleared by RevertCamera once the camera is within 0.05 units of
	/// rest; while it is false, the next orbit step re-records the Y band first.
	/// </summary>
	bool shouldRevert = false;
	[HideInInspector]public bool startingRotation;
	float minYPos;
	float maxYPos;
	/// <summary>
	/// Camera local position and euler angles minus the target's, per component; for example, a
	/// camera at (0,3,-5) over a target at (0,1,0) gives posDiff (0,2,-5).
	/// </summary>
	Vector3 posDiff = Vector3.zero;
	Vector3 angleDiff = Vector3.zero;
	Vector3 rPosDiff = Vector3.zero;
	Vector3 rAngleDiff = Vector3.zero;
	bool isIndependent;
	bool shouldChangeZPos;
	bool rotateEndCamera;
	Constants.CameraState state;
	Constants.CameraState targetState;
	Transform ragdoll;
	Transform myTransform;

	void Start ()
	{
		this.state = Constants.CameraState.kCameraStarting;
		this.startingRotation = true;
		this.myTransform = transform;
		this.SetUpDiffs ();
		this.SetMinMaxPositions ();
	}

	void SetUpDiffs ()
	{
		posDiff = new Vector3 (myTransform.localPosition.x - target.localPosition.x, myTransform.localPosition.y - target.localPosition.y, myTransform.localPosition.z - target.localPosition.z);
		angleDiff = new Vector3 (myTransform.localEulerAngles.x - target.localEulerAngles.x, myTransform.localEulerAngles.y - target.localEulerAngles.y, myTransform.localEulerAngles.z - target.localEulerAngles.z);
	}

	/// <summary>
	/// Runs the intro easing first, then live input only in the back or top state, then the preset
	/// blend, the ragdoll follow and the end spin, in that order each frame.
	/// </summary>
	void LateUpdate ()
	{
		if (target == null)
			return;

		// GetToRotate returns false on every path, so live rotation is gated only by state and
		// startingRotation.
		bool shouldStop = GetToRotate ();

		if (!shouldStop) {
			if (this.state == Constants.CameraState.kCameraBack || this.state == Constants.CameraState.kCameraTop) {
				this.CheckForLiveRotation ();
			}
		}

		if (this.state == Constants.CameraState.kCameraRotating) {
			this.ChangeCameraAngles ();
		}

		this.CheckForRagdollMovement ();
		if (this.rotateEndCamera) {
			this.CheckForPreDefinedRotation ();
		}
	}

	bool GetToRotate ()
	{
		bool shouldStop = false;

		if (this.startingRotation) {
			// A factor of deltaTime closes that fraction of the remaining gap each frame, so the
			// approach slows as it nears; at 60 fps it covers about 1/60 of the gap per frame.
			this.myTransform.localPosition = Vector3.Lerp (this.myTransform.localPosition, this.targetPos, Time.deltaTime * 1);
			float dist = Vector3.Distance (this.targetPos, this.myTransform.localPosition);
			if (dist <= 25) {
				if (!RenderSettings.fog) {
					RenderSettings.fog = true;
				}
				this.myTransform.localRotation = Quaternion.Lerp (this.myTransform.localRotation, Quaternion.Euler (targetRotation), Time.deltaTime * 1);
				// Under 0.1 units it snaps to the preset, re-records the offsets and Y band,
				// notifies the player and enters the back state.
				if (dist < 0.1f) {
					this.myTransform.localEulerAngles = this.targetRotation;
					this.myTransform.localPosition = this.targetPos;
					shouldStop = false;
					this.startingRotation = false;
					this.SetUpDiffs ();
					this.SetMinMaxPositions ();
					GameController.SharedController ().player.CameraRotationComplete ();
					this.state = Constants.CameraState.kCameraBack;
				} else {
					shouldStop = false;
				}
			} else {
				shouldStop = false;
			}
		}

		return shouldStop;
	}

	void CheckForPreDefinedRotation ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			// The step is in degrees per frame and is not scaled by deltaTime: 2.5 on iPhone and
			// Android, 1 elsewhere.
			this.myTransform.RotateAround (target.position, Vector3.down, 2.5f);
		} else {
			this.myTransform.RotateAround (target.position, Vector3.down, 1);
		}
	}

	void CheckForLiveRotation ()
	{
		if (this.startingRotation == true) {
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (!GameController.SharedController ().UsingControls && Input.touchCount == 1) {
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Moved) {
					// A 20-pixel drag to the right gives -2, which RotateCamera multiplies by
					// speed and applies around the down axis.
					this.RotateCamera (-touch.deltaPosition.x * 0.1f, true);
				}
			} else if (posDiff != Vector3.zero && !GameController.SharedController ().UsingControls && shouldRevert) {
				this.RevertCamera ();
			}
		} else {
			if (Input.GetMouseButton (0) && !GameController.SharedController ().UsingControls) {
				this.RotateCamera (Input.GetAxis ("Mouse X"),false);
			} else if (posDiff != Vector3.zero && !GameController.SharedController ().UsingControls && shouldRevert) {
				this.RevertCamera ();
			}
		}
	}

	void CheckForRagdollMovement ()
	{
		if (isIndependent) {
			// Keeps the world-space offset captured in SetupForRagdoll, and LookAt then sets the
			// rotation.
			Vector3 pos = new Vector3 (this.ragdoll.position.x + rPosDiff.x, this.ragdoll.position.y + rPosDiff.y, this.ragdoll.position.z + rPosDiff.z);
			myTransform.position = pos;
			myTransform.LookAt (this.ragdoll.position);
		}
	}

	void DeAttachCamera ()
	{
		myTransform.parent = GameController.SharedController ().player.transform.parent;
		// The target moves up one level before SetUpDiffs, so the offsets are measured against the
		// new target.
		target = target.parent;
		this.SetUpDiffs ();
	}

	void RotateCamera (float val,bool touch)
	{
		// No orbiting unless GameController allows interaction and the game has started.
		if (!GameController.SharedController ().CanInteract || !GameController.SharedController().HasGameStarted) {
			return;
		}

		if (!shouldRevert) {
			this.SetMinMaxPositions ();
		}
		Vector3 dirVector = Vector3.zero;
		Vector3 executePos = target.position;
		if (touch) {
			dirVector = Vector3.down;
		} else {
			dirVector = Vector3.up;
		}
		if (changeZPos) {
			// With changeZPos set, the orbit pivots on targetTransform instead of target.
			executePos = this.targetTransform.position;
		}
		this.myTransform.RotateAround (executePos, dirVector, val * this.speed);
		shouldRevert = true;
	}

	void RevertCamera ()
	{
		// The rest pose is the target's local pose plus the stored offsets, approached at three
		// times deltaTime per frame.
		Vector3 restPos = new Vector3 (target.localPosition.x + posDiff.x, target.localPosition.y + posDiff.y, target.localPosition.z + posDiff.z);
		this.myTransform.localPosition = Vector3.Lerp (this.myTransform.localPosition, restPos, Time.deltaTime * 3);
		Vector3 restAngle = new Vector3 (target.localEulerAngles.x + angleDiff.x, target.localEulerAngles.y + angleDiff.y, target.localEulerAngles.z + angleDiff.z);
		this.myTransform.localRotation = Quaternion.Slerp (this.myTransform.localRotation, Quaternion.Euler (restAngle), Time.deltaTime * 3);
		float dist = Vector3.Distance (this.myTransform.localPosition, restPos);
		if (dist < 0.05f) {
			this.shouldRevert = false;
		}
	}

	void SetMinMaxPositions ()
	{
		// Makes a band from 0.9 below to 0.6 above the current local Y; for a Y of 3 that gives
		// 2.1 to 3.6.
		minYPos = myTransform.localPosition.y - 0.9f;
		maxYPos = myTransform.localPosition.y + 0.6f;
	}

	void ChangeCameraAngles ()
	{
		Vector3 usePos = Vector3.zero;
		Vector3 useRot = Vector3.zero;
		// If targetState is neither preset, usePos and useRot stay zero.
		if (this.targetState == Constants.CameraState.kCameraBack) {
			usePos = this.targetPos;
			useRot = this.targetRotation;
		} else if (this.targetState == Constants.CameraState.kCameraTop) {
			usePos = this.topTargetPos;
			useRot = this.topTargetRotation;
		}
		this.myTransform.localPosition = Vector3.Lerp (this.myTransform.localPosition, usePos, Time.deltaTime * 2);
		this.myTransform.localRotation = Quaternion.Lerp (this.myTransform.localRotation, Quaternion.Euler (useRot), Time.deltaTime * 2);
		float dist = Vector3.Distance (this.myTransform.localPosition, usePos);
		if (dist <= 0.1f) {
			this.state = this.targetState;
			this.myTransform.localPosition = usePos;
			this.myTransform.localEulerAngles = useRot;
			this.SetUpDiffs ();
			this.SetMinMaxPositions ();
		}
	}

	public void SwitchCamera ()
	{
		// Calls made while rotating or starting are ignored.
		if (this.state == Constants.CameraState.kCameraBack) {
			this.state = Constants.CameraState.kCameraRotating;
			this.targetState = Constants.CameraState.kCameraTop;
		} else if (this.state == Constants.CameraState.kCameraTop) {
			this.state = Constants.CameraState.kCameraRotating;
			this.targetState = Constants.CameraState.kCameraBack;
		}
	}

	public void SetupForRagdoll (Transform trg)
	{
		this.ragdoll = trg;
		// Offsets here are in world space, unlike the local-space posDiff.
		this.rPosDiff = new Vector3 (transform.position.x - trg.position.x, transform.position.y - trg.position.y, transform.position.z - trg.position.z);
		this.rAngleDiff = new Vector3 (transform.eulerAngles.x - trg.eulerAngles.x, transform.eulerAngles.y - trg.eulerAngles.y, transform.eulerAngles.z - trg.eulerAngles.z);
		this.isIndependent = true;
	}

	public void RotateEndCamera ()
	{
		this.rotateEndCamera = true;
	}
}
