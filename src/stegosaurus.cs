/*
 * Drives one enemy that closes on a Target, swings at close range and dies on its tenth bullet
 * hit. Update measures Distanc, calls Attack, then checks how near the current bullet is. A bullet
 * within 10 units before any hit, or the first hit itself, sets dead, which makes Update drift the
 * enemy toward Target. Either event also schedules a walk that starts repeated Running steps. Most
 * methods do nothing while gui_script.stopescene is set.
 */
using UnityEngine;
using System;

[Serializable]

public class stegosaurus : MonoBehaviour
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
			// devalue pulls DistBull back to 100 every 0.02 s, so with no bullet present the
			// near-pass test soon stops matching.
			InvokeRepeating("devalue",0.0f,0.02f);
		}
}

	public virtual void  Update (){
		print(dead);
		if(dead)
		{
			transform.LookAt(Target);
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(Target.position.x,Target.position.y,Target.position.z + 22),Time.deltaTime*15);
			print ("dead..............");
		}
		if((!gui_script.stopescene))
		{
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			Attack();
			if((bullet))
			{
				DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			}
			// Tested right after the measurement, so a bullet 9.8 units away truncates to 9 and
			// triggers. Setting dead and Active here keeps it from firing twice.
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
			// The first hit plays swing and starts Walk_To_Player after 1 s. Only the exact tenth
			// hit plays die, scores and destroys the object after 4 s. The collider stays on, so
			// later hits only add to count.
			if(collision.gameObject.tag=="Bullet")
			{
				print("count="+count);
				count ++;
				GameObject.Destroy(collision.gameObject);
				if(count==1)
				{
					dead = true;
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
					GetComponent<Animation>().Play("swing",PlayMode.StopAll);
					Invoke("Walk_To_Player",1);
				}
				else
				{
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
			// The cast truncates toward zero, so the jump is a whole number from -10 to 10, with
			// any roll between -1 and 1 giving 0.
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
			// Each step moves 5 times Time.deltaTime, about 0.083 units at 60 frames per second.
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
			// Until the tenth hit, under 30 the run clip is queued. Under 25 the swing plays instead,
			// the queued run is cancelled, and movement stops.
			if(((Distanc < 30) && (count < 10)))
			{
				Invoke("animat",0);
				if((Distanc < 25))
				{
					GetComponent<Animation>().Play("swing",PlayMode.StopAll);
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
			// The first call only records the time. Health then drops by 5 at most every 0.2 s,
			// which is 25 per second while in swing range.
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
