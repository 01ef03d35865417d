/*
 * Drives one enemy that closes on a Target, bites at close range and dies after five bullet hits,
 * with five small serializable enums declared alongside it. Update measures Distanc each frame and
 * calls Attack, which plays bite, applies Dam and audioplay, and sets kill1 for the overlay drawn
 * in OnGUI. The first bullet hit schedules Walk_To_Player, which faces Target and starts repeated
 * Running steps along that facing. Most methods do nothing while gui_script.stopescene is set.
 */
using UnityEngine;
using System;

[Serializable]

 
public enum ConstraintAxis
{ 
	X, 
	Y, 
	Z, 
}
[Serializable]

 
public enum ControlState
{ 
			WaitingForFirstTouch, 
			WaitingForSecondTouch, 
			MovingCharacter, 
			WaitingForMovement, 
			ZoomingCamera, 
			RotatingCamera, 
			WaitingForNoFingers, 
}
         
[Serializable]

 
public enum PatrolBehaviorState
{ 
	MovingToNextPatrolPoint, 
	WaitingForNextMove, 
}
[Serializable]

 
public enum Animalselection
{ 
	elephant, 
	stag, 
	loin, 
	wolf, 
}
[Serializable]

 
public enum Dialogs
{ 
	Success, 
	Crashed, 
	TimeOver, 
	Paused, 
	warning, 
}
[Serializable]

public class spinosaurus : MonoBehaviour
{
	public int count = 0;
	public Transform Target = null;
	public int Distanc = 0;
	public Texture tex = null;
	public bool kill1 = false;
	public int DistBull = 0;
	public GameObject bullet = null;
	public GameObject head = null;
	public GameObject body = null;
	public bool dead = false;
	public int i = 0;
	public bool dinoDead = false;
	public bool Active = false;
	public float delay = 0;
	public float adelay = 0;
	/// <summary>
	/// devalue repeats every 0.02 s and pulls DistBull back to 100; if the scene is stopped at
	/// Start the repeat is never scheduled.
	/// </summary>
	public virtual void  Start (){
		DistBull = 100;
		dead = false;
		if((!gui_script.stopescene))
		{
			InvokeRepeating("devalue",0.0f,0.02f);
		}
}

	public virtual void  Update (){
		// This drift sits outside the stopescene check. It heads at 15 units per second for a
		// point 22 units past Target on z, e.g. Target at z 5 gives z 27.
		if(dead)
		{
			transform.LookAt(Target);
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(Target.position.x,Target.position.y,Target.position.z + 22),Time.deltaTime*15);
		}
		if((!gui_script.stopescene))
		{
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			Attack();
			if((bullet))
			{
				Active = true;
				DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			}
		}
}

	public virtual void  OnCollisionEnter ( Collision  collision  ){
		if((!gui_script.stopescene))
		{
			// Each hit disables the movment component, removes the bullet and resets
			// Time.timeScale to 1. The first hit sets dead and starts Walk_To_Player after 1 s,
			// and hits two to four do nothing more. The fifth turns off the BoxCollider, plays die
			// and destroys the object 4 s later.
			if(collision.gameObject.tag=="Bullet")
			{
				(GetComponent("movment") as movment).enabled = false;
				count ++;
				GameObject.Destroy(collision.gameObject);
				Time.timeScale = 1;
				if(count==1)
				{
					dead = true;
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
					Invoke("Walk_To_Player",1);
				}
				else
				{
					if(count >= 5)
					{
						Debug.Log("ininininin");
						GetComponent<BoxCollider>().enabled = false;
						dinoDead = true;
						dead = false;
						gui_script.currentscore ++;
						CancelInvoke("Attack");
						CancelInvoke("Running");
						CancelInvoke("Walk_To_Player");
						CancelInvoke("Walk_To_Player2");
						CancelInvoke("Running2");
						GetComponent<Animation>().Play("die",PlayMode.StopAll);
						GameObject.Destroy(gameObject,4);
					}
				}
			}
		}
}

	public virtual void  Walk_To_Player (){
		if((!gui_script.stopescene))
		{
			transform.LookAt(Target);
			// The cast truncates toward zero, so the sideways jump is a whole number from -10 to
			// 10 and any roll between -1 and 1 gives 0.
			i = (int)UnityEngine.Random.Range(-10.0f,10.0f);
			transform.position = new Vector3(transform.position.x + i,transform.position.y,transform.position.z);
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
			InvokeRepeating("Running",0.0f,0.03f);
		}
}

	public virtual void  Walk_To_Player2 (){
		if((!gui_script.stopescene))
		{
			transform.LookAt(Target);
			i = (int)UnityEngine.Random.Range(-10.0f,10.0f);
			transform.position = new Vector3(transform.position.x + i,transform.position.y,transform.position.z);
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
			InvokeRepeating("Running2",0.0f,0.03f);
		}
}

	public virtual void  Running (){
		if((!gui_script.stopescene))
		{
			// Each step moves 30 times Time.deltaTime, which is 0.5 units at 60 frames per second.
			transform.Translate(Vector3.forward*Time.deltaTime*30);
		}
}

	public virtual void  Running2 (){
		if((!gui_script.stopescene))
		{
			transform.Translate(Vector3.forward*Time.deltaTime*30);
		}
}

	public virtual void  Attack (){
		if((!gui_script.stopescene))
		{
			bullet = GameObject.FindGameObjectWithTag("Bullet");
			// From 35 to 39 units the run clip is queued. Under 35 bite plays, the queued run is
			// cancelled so it cannot replace bite, and Running steps stop.
			if((Distanc < 40))
			{
				if(!dinoDead)
				{
					Invoke("animat",0);
					if((Distanc < 35))
					{
						GetComponent<Animation>().Play("bite",PlayMode.StopAll);
						Dam();
						audioplay();
						CancelInvoke("animat");
						CancelInvoke("Running");
						CancelInvoke("Running2");
						kill1 = true;
					}
				}
			}
		}
}

	public virtual void  animat (){
		if((!gui_script.stopescene))
		{
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
		}
}

	public virtual void  OnGUI (){
		if(((!gui_script.stopescene)&&kill1))
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
		}
}

	public virtual void  devalue (){
		if((!gui_script.stopescene))
		{
			DistBull = 100;
		}
}

	public virtual void  Dam (){
		if((!gui_script.stopescene))
		{
			// delay starts at 0, so the first call only records the time. After that health drops
			// by 5 at most every 0.2 s, which is 25 per second while in bite range.
			if((delay == 0))
			{
				delay = Time.time;
			}
			if((delay + 0.2f <= Time.time))
			{
				gui_script.HEALTH -= 5;
				delay = Time.time;
			}
		}
}

	public virtual void  audioplay (){
		if(((!gui_script.stopescene)&&(main_menu.soundbool)))
		{
			if((adelay == 0))
			{
				adelay = Time.time;
			}
			// Same throttle with a 1 s gap; if gui_script.kill is set, the sound stops as soon as
			// it starts.
			if((adelay + 1 <= Time.time))
			{
				Target.GetComponent<AudioSource>().Play();
				print ("nva");
				adelay = Time.time;
				if(gui_script.kill)
				{
					Target.GetComponent<AudioSource>().Stop();
				}
			}
		}
}
}
