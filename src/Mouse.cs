/*
 * Moves the camera rig with the keyboard axes, glides it to the lobby or loading bay on a button
 * press, and zooms the camera's field of view with the scroll wheel. Update runs the snap before
 * free movement, so axis input is added on top of the lerped position each frame.
 */
using UnityEngine;

public class Mouse : MonoBehaviour {
	
	public float movementSpeed;
	public float rotateSpeed;
	public Transform cam;
	public GameObject[] boundaryColliders;
	
	public float snapSpeed = 3.0f;
	bool snapToLobbyBool;
	private float snapToLobbyCounter;
	Vector3 startingPos;
	Vector3 targetPos;
	public Transform lobbyTransform;
	public Transform loadbayTransform;
	
	void Update () {
		SnapToPoint();
		MouseScroll();
		ZoomView();
	}
	
	void MouseScroll () {
		
		Vector3 nextVec = new Vector3(0,0,0);
		Vector3 rotateVec = new Vector3(0,0,0);
		
		nextVec.x += Input.GetAxis("Horizontal");
		nextVec.z += Input.GetAxis("Vertical");
		rotateVec.y -= Input.GetAxis("Rotate");
		
		nextVec = transform.TransformDirection(nextVec);
		
		transform.position += nextVec * movementSpeed * Time.deltaTime;
		transform.eulerAngles += rotateVec * rotateSpeed * Time.deltaTime;
		
	}
	
	void Boundary () {
		
	}
	
	void SnapToPoint() {
		
		// A press only records the start and target positions. Interpolation begins on the next
		// frame, and a new press restarts the glide from the current position.
		if (Input.GetButtonDown("SnapToLobby")) {
			targetPos = lobbyTransform.localPosition;
			snapToLobbyBool = true;
			snapToLobbyCounter = 0f;
			startingPos = transform.localPosition;
		}
		
		else if (Input.GetButtonDown("SnapToLoadingBay")) {
			targetPos = loadbayTransform.localPosition;
			snapToLobbyBool = true;
			snapToLobbyCounter = 0f;
			startingPos = transform.localPosition;
		}
		
		else {
			
			if (snapToLobbyBool) {
				
				// With snapSpeed 3 the counter goes from 0 to 1 in about a third of a second. The
				// clamp makes it land on exactly 1, so the equality check below can end the snap.
				snapToLobbyCounter += Time.deltaTime * snapSpeed;
				snapToLobbyCounter = Mathf.Clamp(snapToLobbyCounter, 0f, 1f);
				
				transform.localPosition = Vector3.Lerp(startingPos, targetPos, snapToLobbyCounter);
				
				if (snapToLobbyCounter == 1f) {
					snapToLobbyBool = false;
				}
			}
			
		}
		
	}
	
	float zoomLevel;
	public float zoomSpeed;
	public float momentum;
	void ZoomView() {
		
		zoomLevel = cam.gameObject.GetComponent<Camera>().fieldOfView;
		
		float scroll = Input.GetAxis("Mouse ScrollWheel") * -1f;
		
		if (scroll > 0f) {
			zoomLevel += Time.deltaTime * zoomSpeed;
			momentum = zoomSpeed;
		}
		
		if (scroll < 0f) {
			zoomLevel -= Time.deltaTime * zoomSpeed;
			momentum = -1f * zoomSpeed;
		}
		
		if (scroll == 0f) {
			
			// Without scrolling, momentum decays toward zero by 1 per second and is zeroed once it
			// is within 0.2. For example, a zoomSpeed of 10 fades out in about 10 s.
			if (Mathf.Abs(momentum) > 0.2f) {
				
				if (momentum > 0f) {
					momentum -= Time.deltaTime;
				}
				
				if (momentum < 0f) {
					momentum += Time.deltaTime;
				}
				
			}
			
			if (Mathf.Abs(momentum) <= 0.2f) {
				momentum = 0f;
			}
			
		}
		
		zoomLevel = Mathf.Clamp(zoomLevel, 30f, 60f);
		cam.gameObject.GetComponent<Camera>().fieldOfView = zoomLevel + momentum;
		
	}

}
