/*
 * Each IK pass aims the Animator's look-at fully, at weight one, at the target's position.
 */
using UnityEngine;

public class HeadController : MonoBehaviour
{
	private Animator animator;	
	public Transform target;
	
	
	void Awake()
	{
		animator = GetComponent<Animator>();
		
	}
 
    void OnAnimatorIK()
    {
        animator.SetLookAtPosition(target.position);
        animator.SetLookAtWeight(1);
    }
}
