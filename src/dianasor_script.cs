/*
 * Drives a flying creature that chases the Target, strikes it at close range and dies after enough
 * bullet hits. Update measures the distance to the Target each frame and calls Attack, which deals
 * damage and plays a sound within 40 units. Walk_To_Player and Walk_To_Player2 start repeating
 * Running or Running2 invokes that move the creature forward. OnCollisionEnter counts bullet hits,
 * and the fifth plays the death animation and removes the object. Most steps first check the
 * shared gui_script.stopescene flag, which freezes the behaviour while set.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class dianasor_script : MonoBehaviour
{
	/// <summary>
	/// Number of bullets that have struck this creature; only the values 1 and 5 change its
	/// behaviour.
	/// </summary>
	public int count;

	public Transform Target;

	public int Distanc;

	public Texture tex;

	public bool kill1;

	/// <summary>
	/// Distance to the tagged bullet. devalue resets it to 100 every 0.02 s, so once no bullet is
	/// found the last reading falls back above the 30 threshold used in Update.
	/// </summary>
	public int DistBull;

	public GameObject bullet;

	/// <summary>
	/// While true the creature keeps pursuing the Target; only the fifth hit sets it false.
	/// </summary>
	public bool dead;

	public int i;

	/// <summary>
	/// Once true, the bullet-proximity reaction in Update cannot run again.
	/// </summary>
	public bool Active;

	public float delay;

	public float adelay;

	public dianasor_script()
	{
		dead = true;
	}

	public virtual void Start()
	{
		DistBull = 100;
		dead = true;
		Invoke("StartFly", 0.1f);
		if (!gui_script.stopescene)
		{
			// Only scheduled if the scene is running when Start runs; a later unpause does not
			// start it.
			InvokeRepeating("devalue", 0, 0.02f);
		}
	}

	public virtual void Update()
	{
		print(RuntimeServices.op_Addition("DEad", dead));
		if (dead)
		{
			print(RuntimeServices.op_Addition("IN DEad", dead));
			transform.LookAt(Target);
			new Vector3(Target.position.x, Target.position.y, Target.position.z + 15);
			// This runs every frame while dead is true; Walk_To_Player checks IsInvoking so the
			// Running repeat is not stacked.
			Invoke("Walk_To_Player", 0.2f);
		}
		if (!gui_script.stopescene)
		{
			Distanc = (int)Vector3.Distance(Target.position, transform.position);
			Attack();
			if (bullet)
			{
				DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);
			}
			// Requires Active to be false, so this switch to the attack run happens at most once,
			// and it sets dead back to true.
			if (DistBull < 30 && !dead && !Active)
			{
				Active = true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2", 0);
				print("dead");
				dead = true;
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!gui_script.stopescene && collision.gameObject.tag == "Bullet")
		{
			count++;
			UnityEngine.Object.Destroy(collision.gameObject);
			// Hits 2 to 4 only raise count and remove the bullet; the first hit staggers the
			// creature and resumes the pursuit after 1 s.
			switch (count)
			{
			case 1:
				dead = true;
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("swing1", PlayMode.StopAll);
				Invoke("Walk_To_Player", 1);
				break;
			// The fifth hit adds one to the score, cancels every pending movement invoke so
			// nothing moves the dying body, and destroys the object after 3 s.
			case 5:
				dead = false;
				Active = true;
				gui_script.currentscore++;
				CancelInvoke("Attack");
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("die", PlayMode.StopAll);
				UnityEngine.Object.Destroy(gameObject, 3);
				break;
			}
		}
	}

	public virtual void Walk_To_Player()
	{
		if (!gui_script.stopescene)
		{
			print(RuntimeServices.op_Addition(" IN FUNCTION WTP", dead));
			transform.LookAt(Target);
			GetComponent<Animation>().Play("fly", PlayMode.StopAll);
			if (!IsInvoking("Running"))
			{
				InvokeRepeating("Running", 0, 0.03f);
			}
		}
	}

	public virtual void Walk_To_Player2()
	{
		print(RuntimeServices.op_Addition(" IN FUNCTION WTP2 up ", dead));
		if (!gui_script.stopescene)
		{
			print(RuntimeServices.op_Addition(" IN FUNCTION WTP2", dead));
			transform.LookAt(Target);
			GetComponent<Animation>().Play("fly_attack", PlayMode.StopAll);
			InvokeRepeating("Running2", 0, 0.03f);
		}
	}

	public virtual void StartFly()
	{
		GetComponent<Animation>().Play("flyBegin", PlayMode.StopAll);
	}

	/// <summary>
	/// Moves along local forward by 0.5 times the current frame's deltaTime on each 0.03 s tick;
	/// Running2 does the same.
	/// </summary>
	public virtual void Running()
	{
		if (!gui_script.stopescene)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 0.5f);
		}
	}

	public virtual void Running2()
	{
		if (!gui_script.stopescene)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 0.5f);
		}
	}

	public virtual void Attack()
	{
		if (!gui_script.stopescene)
		{
			bullet = GameObject.FindGameObjectWithTag("Bullet");
			// Distanc is a whole-number distance. Until the fifth hit, under 60 the fly animation
			// plays; under 40 the creature strikes, plays the sound and stops moving.
			if (Distanc < 60 && count < 5)
			{
				Invoke("animat", 0);
				if (Distanc < 40)
				{
					GetComponent<Animation>().Play("swing1", PlayMode.StopAll);
					Dam();
					audioplay();
					CancelInvoke("animat");
					CancelInvoke("Running");
					CancelInvoke("Running2");
					// Nothing in this class clears kill1, so after the first strike OnGUI keeps
					// drawing tex over the whole screen.
					kill1 = true;
				}
			}
		}
	}

	public virtual void animat()
	{
		if (!gui_script.stopescene)
		{
			GetComponent<Animation>().Play("fly", PlayMode.StopAll);
		}
	}

	public virtual void OnGUI()
	{
		if (!gui_script.stopescene && kill1)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
		}
	}

	public virtual void devalue()
	{
		if (!gui_script.stopescene)
		{
			DistBull = 100;
		}
	}

	/// <summary>
	/// Takes 5 HEALTH at most once every 0.2 s, and the first call only stamps the time. Example: a
	/// first call at 3.0 s deals nothing, and a call at 3.2 s deals 5.
	/// </summary>
	public virtual void Dam()
	{
		if (!gui_script.stopescene)
		{
			if (delay == 0)
			{
				delay = Time.time;
			}
			if (delay + 0.2f <= Time.time)
			{
				gui_script.HEALTH -= 5;
				delay = Time.time;
			}
		}
	}

	public virtual void audioplay()
	{
		if (!gui_script.stopescene && main_menu.soundbool)
		{
			if (adelay == 0)
			{
				adelay = Time.time;
			}
			// Plays the Target's AudioSource at most once per second while menu sound is on, and
			// stops it at once if gui_script.kill is set.
			if (adelay + 1 <= Time.time)
			{
				Target.GetComponent<AudioSource>().Play();
				print("nva");
				adelay = Time.time;
				if (gui_script.kill)
				{
					Target.GetComponent<AudioSource>().Stop();
				}
			}
		}
	}
}
