/*
 * Drives a NavMesh agent toward a target transform and feeds its local velocity to the animator.
 * Awake picks a random lobby point from ClientMaster as the first target, and SetTarget replaces
 * it. FixedUpdate reissues the destination every tick, so a moving target is followed.
 */
using UnityEngine;

public class Movement: MonoBehaviour {
	
	public NavMeshAgent agent;
	
	ClientMaster clientMaster;
	
	public Transform target;
	
	Animator animator;
	
	public Vector3 targetVector3;
	
	public float targetChangeTolerance = 1.0f;
	
	public Vector3 agentVelocity;

	void Start () {
		agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
	}
	
	
	void Awake(){
		clientMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<ClientMaster>();
		target = clientMaster.lobbyTransform[Random.Range(0, clientMaster.lobbyTransform.Length)].gameObject.transform;
	}
	
	void FixedUpdate () {
		
		if(target != null && agent.enabled) {
			agent.SetDestination(target.position);
		}
		
		AnimationControl();
		
	}
	
	public void SetTarget (Transform target) {
		this.target = target;
	}
	
	void AnimationControl () {
		// In local space, z is forward speed and x is sideways speed, matching the animator's
		// Vertical and Horizontal parameters.
		agentVelocity = transform.InverseTransformDirection(agent.velocity);
		animator.SetFloat("Vertical", agentVelocity.z);
		animator.SetFloat("Horizontal", agentVelocity.x);
	}
	
}
