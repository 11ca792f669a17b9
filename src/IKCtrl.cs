/*
 * Blends an Animator's left hand toward leftHandObj's position and rotation through Unity's IK
 * pass. SetIK picks the direction, and FixedUpdate moves the weight leftHandCount toward 1 or 0.
 * OnAnimatorIK applies that weight only while ikLeftHandActive is set, and forces it to 0
 * otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class IKCtrl : MonoBehaviour {
	
	protected Animator animator;
	
	public bool ikLeftHandActive = false;	
	
	
	public Transform leftHandObj;
	
	public float leftHandCount;

	public float moveLeft = 0;	
	
	Transform leftCurrentTargetTransform;
	Vector3 leftStartingPosition;
	Vector3 leftStartingRotation;
	
	float leftHandDisableSpeed = 0;
	
	
	public bool inc;
	
	
	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator>();

	}
	
	/// <summary>
	/// Unity calls this only when the Animator layer has IK Pass enabled.
	/// </summary>
	void OnAnimatorIK()
	{	
		if(animator)
		{		
			if(ikLeftHandActive)
			{
				//Weight
				animator.SetIKPositionWeight (AvatarIKGoal.LeftHand,leftHandCount);
		        animator.SetIKRotationWeight (AvatarIKGoal.LeftHand,leftHandCount);
				
				if (leftHandObj != null) 
				{
		            animator.SetIKPosition(AvatarIKGoal.LeftHand,leftHandObj.position);
		            animator.SetIKRotation (AvatarIKGoal.LeftHand,leftHandObj.rotation);
		        }
			}
			
			if(!ikLeftHandActive)
			{
				animator.SetIKPositionWeight (AvatarIKGoal.LeftHand,0);
		        animator.SetIKRotationWeight (AvatarIKGoal.LeftHand,0);
			}
		}
	}
	
	public void SetIK(bool state)
	{
		if(state)
		{
			inc = true;
			return;
		}
		
		else if(!state)
		{
			inc = false;
			return;
		}
	}


    void FixedUpdate()
    {
        if (inc)
        {
            // The weight changes by one per second, so a full blend takes 1 second; half a second
            // after SetIK(true) from 0 it is 0.5.
            leftHandCount += Time.deltaTime;
            leftHandCount = Mathf.Clamp(leftHandCount, 0, 1);
            return;
        }

        else if (!inc)
        {
            leftHandCount -= Time.deltaTime;
            leftHandCount = Mathf.Clamp(leftHandCount, 0, 1);
            return;
        }


    }
	
}
