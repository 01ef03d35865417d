/*
 * Drives one enemy that closes on a Target, attacks at close range and dies on its tenth bullet
 * hit. Update sets Distanc and calls Attack, which applies Dam and audioplay under 25 units and
 * sets kill1 for the OnGUI overlay. Either a bullet passing within 10 units before dead is set, or
 * the first hit, sets dead so Update drifts the enemy toward Target. Each of these also schedules
 * one of two walk methods that start repeated Running steps.
 */
using UnityEngine;
using System;

[Serializable]

public class triceratops : MonoBehaviour
{
	public int count = 0;
	public Transform Target = null;
	public int Distanc = 0;
	public Texture tex = null;
	public bool kill1 = false;
	public int DistBull = 0;
	public GameObject bullet = null;
	public bool dead = false;
	public int i = 0;
	public bool Active = false;
	public float delay = 0;
	public float adelay = 0;
	public virtual void  Start (){
		DistBull = 100;
		if((!gui_script.stopescene))
		{
			// The repeat only starts if the scene is running at Start; each call resets DistBull
			// to 100.
			InvokeRepeating("devalue",0.0f,0.02f);
		}
}

	public virtual void  Update (){
		if(dead)
		{
			transform.LookAt(Target);
			// Runs even while the scene is stopped. With Target at z 0 the enemy heads for z 22 at
			// 15 units per second.
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(Target.position.x,Target.position.y,Target.position.z + 22),Time.deltaTime*15);
		}
		if((!gui_script.stopescene))
		{
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			Attack();
			if((bullet))
			{
				DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			}
			// Tested right after the measurement, so a bullet 9.9 units away truncates to 9 and
			// passes. Walk_To_Player2 starts 2 s later, and the flags set here block a repeat.
			if(((DistBull < 10) && ((!dead) && (!Active))))
			{
				Active = true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",2);
				print("dead");
				dead = true;
			}
		}
}

	public virtual void  OnCollisionEnter ( Collision  collision  ){
		if((!gui_script.stopescene))
		{
			if(collision.gameObject.tag=="Bullet")
			{
				count ++;
				GameObject.Destroy(collision.gameObject);
				if(count==1)
				{
					dead = true;
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
					// Unlike the near-pass path, a hit plays run at once and starts Walk_To_Player
					// after 1 s.
					GetComponent<Animation>().Play("run",PlayMode.StopAll);
					Invoke("Walk_To_Player",1);
				}
				else
				{
					// This test uses equality and the collider stays enabled, so only the tenth
					// hit scores and starts the 4 s destroy. The count < 10 test in Attack also
					// stops attacks from then on.
					if(count==10)
					{
						dead = false;
						Active = true;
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
			// Truncation toward zero makes the jump a whole number from -10 to 10; rolls between
			// -1 and 1 all give 0.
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
			// About 0.083 units per step at 60 frames per second.
			transform.Translate(Vector3.forward*Time.deltaTime*5);
		}
}

	public virtual void  Running2 (){
		if((!gui_script.stopescene))
		{
			transform.Translate(Vector3.forward*Time.deltaTime*5);
		}
}

	public virtual void  Attack (){
		if((!gui_script.stopescene))
		{
			bullet = GameObject.FindGameObjectWithTag("Bullet");
			// Until the tenth hit, under 30 the run clip is queued. Under 25 the attack plays
			// instead, the queued run is cancelled so it cannot override the attack, and movement
			// stops.
			if(((Distanc < 30) && (count < 10)))
			{
				Invoke("animat",0);
				if((Distanc < 25))
				{
					GetComponent<Animation>().Play("attack",PlayMode.StopAll);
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
			if((delay == 0))
			{
				delay = Time.time;
			}
			// delay starts at 0, so the first in-range call only records the time. After it, 5
			// health is lost per 0.2 s, which is 25 per second.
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
			if((adelay + 1 <= Time.time))
			{
				Target.GetComponent<AudioSource>().Play();
				print ("nva");
				adelay = Time.time;
				// A set gui_script.kill stops the sound in the same call that started it, at most
				// once per second.
				if(gui_script.kill)
				{
					Target.GetComponent<AudioSource>().Stop();
				}
			}
		}
}
}
