/*
 * Drives the pigeon through an Animator and a Rigidbody. Ground actions set animator triggers and
 * use root motion, while flight applies forces and torque on each physics step. Soar opens a
 * three-second window in which landing is blocked, and TakeOff runs one second later to switch
 * into flight. After that window, any ongoing contact while flying calls Landing, which hands
 * movement back to root motion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PigeonCharacterScript2 : MonoBehaviour {
    public float pigeonSpeed = 1;
    public float rotateSpeed = 0.2f;
	public Animator pigeonAnimator;
    private Rigidbody pigeonRigid;
    
    public bool isFlying;

	public static PigeonCharacterScript2 instance;
	void Awake () 
	{
		pigeonAnimator = GetComponent<Animator>();
        pigeonAnimator.speed = pigeonSpeed;
		pigeonRigid = GetComponent<Rigidbody>();
		// The first instance becomes the static singleton, and any later copy destroys its own
		// GameObject.
		if (instance != null) {
			GameObject.Destroy (gameObject);
		} else {
			instance = this;
		}
	}


	public void SpeedSet(float animSpeed)
	{
		
		pigeonAnimator.speed = animSpeed;
		

	}

	public void Landing()
	{
		pigeonAnimator.SetTrigger ("Landing");			  
		pigeonAnimator.applyRootMotion = true;
        isFlying = false;
	}


	public void Soar()
	{
		pigeonAnimator.SetTrigger ("Soar");		
        StartCoroutine(IgnoreCollision(3));
        Invoke("TakeOff", 1);
	}

    public void TakeOff()
    {
        isFlying = true;
        // With root motion off, the Rigidbody forces in Move move the bird instead of the
        // animation.
        pigeonAnimator.applyRootMotion = false;
    }
	public void Attack()
	{
		pigeonAnimator.SetTrigger ("Attack");
	}

	public void Eat()
	{
		pigeonAnimator.SetTrigger ("Eat");
	}

    public void Hop()
    {
        pigeonAnimator.SetTrigger("Hop");
    }
       
    public void Move(float v, float h)
    {
        pigeonAnimator.SetFloat("Forward", v);
        pigeonAnimator.SetFloat("Turn", h);
		// Called on every physics step while v stays above 0.8; soars only from the ground, once per takeoff.
		if (v > 0.8f && !isFlying && !ignoreCollisions) {
			Soar ();
		}

		// On the ground, pulling back below -0.3 pushes the body backward with a fixed force.
		if(v< -0.3f && !isFlying){
            pigeonRigid.AddForce(transform.forward * -30);
		}

        if (isFlying)
        {
            if (v > 0.1f)
            {
               // Lift is 12 plus the velocity along the pigeon's right axis, so a sideways speed
               // of 2 gives an upward force of 14 alongside a forward force of 3.
               pigeonRigid.AddForce(transform.forward*3 + transform.up * (Vector3.Dot(pigeonRigid.velocity , transform.right)+12));
            }
            else if (v < -0.1f)
            {
                pigeonRigid.AddForce(transform.forward * 1 + transform.up * -2);
            }
            else
            {
                pigeonRigid.AddForce(transform.forward * 1 + transform.up * (Vector3.Dot(pigeonRigid.velocity, transform.right) + 9));
            }

            pigeonRigid.AddTorque(transform.up * h * rotateSpeed);
        }
	}

    bool ignoreCollisions;
    void OnCollisionStay(Collision other)
    {
        if (isFlying && !ignoreCollisions)
        {
            Landing();
        }
    }

    IEnumerator IgnoreCollision(float sec)
    {
        ignoreCollisions = true;
        yield return new WaitForSeconds(sec);
        ignoreCollisions = false;
    }
}
