/*
 * Drives one enemy that chases and bites a target and reacts to objects tagged "Bullet", while
 * every action is skipped when gui_script.stopescene is set. Each frame, Update measures the
 * distance to Target, faces and walks within 100 units, and calls Attack, which also re-finds a
 * bullet. A bullet within 10 units triggers a one-time sidestep and forward run. Collisions count
 * hits: the first starts a chase and the tenth scores, plays "die" and destroys the enemy.
 */
using UnityEngine;

[System.Serializable]
public class carnotaurus : MonoBehaviour {

	/// <summary>
	/// Bullet hits taken: 1 starts the chase, 10 kills, and Attack stops biting at 10.
	/// </summary>
	public int count;
	public Transform Target;
	public int Distanc;
	public Texture tex;
	public bool kill1;
	/// <summary>
	/// Starts at 100 so the under-10 dodge check fails until a real bullet distance is measured.
	/// </summary>
	public int DistBull;
	public GameObject bullet;
	public bool dead;
	public int i;
	public bool Active;
	public float delay;
	public float adelay;

	public virtual void Start () {
		DistBull = 100;
		dead=false;
		// Resets DistBull to 100 every 0.02 s, so an old distance does not linger when no bullet
		// is found.
		if (!gui_script.stopescene)
		InvokeRepeating("devalue",0,0.02f);
	}
	
	public virtual void Update () {

		if (dead){
			transform.LookAt(Target);
			// Heads for a point 22 units past the target on z, at 15 units per second.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(Target.position.x,Target.position.y,Target.position.z+22), Time.deltaTime * 15);
		}
		
		if (!gui_script.stopescene){
			// The cast truncates, so 29.9 becomes 29 and counts as under 30.
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			if (Distanc <= 100)
			RandomWalk();
			Attack();
			if (bullet)
			DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			// Active is set here and never cleared, so this dodge happens at most once per enemy.
			if (DistBull < 10 && !dead && !Active){
				Active=true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",2);
				print("dead");
				dead=true;
			}
		}
		
		
	}

	public virtual void OnCollisionEnter (Collision collision){
		
		if (!gui_script.stopescene)
		if(collision.gameObject.tag =="Bullet"){
			count++;
			print(count+"=Count");
			Destroy(collision.gameObject);
			
			// The first hit cancels the dodge run and starts Walk_To_Player a second later.
			if (count==1){
				dead=true;
			CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("run",PlayMode.StopAll);
				Invoke("Walk_To_Player",1);
			} else
			
			if (count==10)
			{
				dead=false;
				Active=true;
				gui_script.currentscore++;
				CancelInvoke("Attack");
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("die",PlayMode.StopAll);
				// The 4-second delay leaves time for the "die" animation.
				Destroy(this.gameObject,4);
			}
		}
	}

    public virtual void  RandomWalk (){
		if (!gui_script.stopescene){
	        transform.LookAt(Target);
	        GetComponent<Animation>().Play("walk",PlayMode.StopAll);
		}
    }
    public virtual void  Walk_To_Player (){
		if (!gui_script.stopescene){
			transform.LookAt(Target);
			// The cast truncates toward zero, so the sideways jump is -9 to 9 units.
			i = (int)Random.Range(-10f,10f);
			Vector3 pos = transform.position;
			pos.x = pos.x + i;
			transform.position = pos;
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
			InvokeRepeating("Running",0,0.03f);
		}
    }
    public virtual void  Walk_To_Player2 (){
		if (!gui_script.stopescene){
			transform.LookAt(Target);
			i = (int)Random.Range(-10f,10f);
			Vector3 pos = transform.position;
			pos.x = pos.x + i;
			transform.position = pos;
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
			InvokeRepeating("Running2",0,0.03f);
		}
    }
    public virtual void  Running (){
		if (!gui_script.stopescene)
			transform.Translate(Vector3.forward *Time.deltaTime * 5);
    }
    public virtual void  Running2 (){
		if (!gui_script.stopescene)
			transform.Translate(Vector3.forward *Time.deltaTime * 5);
    }
    public virtual void  Attack (){
		if (!gui_script.stopescene){
			bullet = GameObject.FindGameObjectWithTag("Bullet");
	       if (Distanc < 30 && count < 10){
				// Within 25 units this queued "run" is cancelled below, so "bite" stays playing.
				Invoke("animat",0);
			    if (Distanc < 25){    
	                GetComponent<Animation>().Play("bite",PlayMode.StopAll);            
	                 Dam();
					audioplay();
					CancelInvoke("animat");
					CancelInvoke("Running");
					CancelInvoke("Running2");
					kill1=true;
				}  
	        }
		}
    }
    public virtual void  animat (){
		if (!gui_script.stopescene)
        GetComponent<Animation>().Play("run",PlayMode.StopAll);
    }
    public virtual void  OnGUI (){
        if (!gui_script.stopescene)
        if (kill1)GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
    }
    public virtual void  devalue (){
		if (!gui_script.stopescene)
        DistBull = 100;
    }
    public virtual void  Dam (){
		if (!gui_script.stopescene){
			// The first call only stamps the time: stamped at 10.0, damage comes at 10.2 or later,
			// then at most 5 health every 0.2 s.
			if (delay == 0)delay = Time.time;
			if(!(delay + 0.2f <= Time.time))return;
		   gui_script.HEALTH -= 5;
		   delay = Time.time;
		}
    }
    public virtual void  audioplay (){
		if (!gui_script.stopescene)
		if(main_menu.soundbool){
			if (adelay == 0)adelay = Time.time;
			// Same throttle as Dam, but the sound replays at most once per second.
			if(!(adelay + 1 <= Time.time))return;
			Target.GetComponent<AudioSource>().Play();
			print("nva");
			adelay = Time.time;
		   if (gui_script.kill)Target.GetComponent<AudioSource>().Stop();
		}
    }
    public virtual void  Main (){
    }
}
