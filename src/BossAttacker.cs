/*
 * Projectile that, when the player touches it during boss mode, arcs from its spot to the boss
 * model and then reports a hit. OnTriggerEnter sets up the flight and moves the object into the
 * boss container, so its local position and the boss model's share one space. Update then steps it
 * by Player.dt until it reaches the boss's z, posts INGAME_ATTACK_BOSS and returns to the pool.
 */
using UnityEngine;
using Holoville.HOTween;
public class BossAttacker : MonoBehaviour
{

	private GameObject bossObj;

	private bool startMove;

	private float velocityX;

	private float velocityZ;

	private float velocityY;

	private float gravatY;

	private float height =2.5f;

	private float myTime =1.0f;

	private Vector3 targetPosition;

	private float remainingTime;

	// Use this for initialization
	void Start ()
	{
		
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "PlayerNoumenon" && Player.sharedPlayer().GetIsBossMod()){
			// With height 2.5 and myTime 1, gravity is 5 and the starting upward speed is 5, so
			// the arc peaks 2.5 above the start after one second.
			gravatY =2* height/(myTime*myTime);
			velocityY = gravatY*myTime;
			remainingTime = myTime;
			bossObj = Player.sharedPlayer().transform.parent.FindChild("Boss").transform.GetChild(0).gameObject;
			transform.parent = bossObj.transform.parent;
			velocityZ = Mathf.Abs((bossObj.transform.localPosition.z-transform.localPosition.z+4.0f))/myTime;
			startMove = true; 
		}
	}
	
	void Update ()
	{
		if (startMove) {
			if (Player.sharedPlayer().GetIsBossMod()) {
					targetPosition = bossObj.transform.localPosition;
			}

				remainingTime = Mathf.Abs(remainingTime - Player.dt);
				// Horizontal speed is recomputed each frame so that the remaining x gap closes in
				// the time left.
				velocityX = Mathf.Abs((targetPosition.x - transform.localPosition.x))/remainingTime;
			    velocityY = velocityY - gravatY*Player.dt;
				if(targetPosition.x<transform.localPosition.x){
					velocityX = -velocityX;
				}
				else{
					velocityX = Mathf.Abs (velocityX);
				}
				
				if(velocityX > 50f){
					Debug.Log("<color=teal>You shot too fast!</color> ");
					velocityX = 0;
				}
				transform.localPosition = new Vector3(transform.localPosition.x + velocityX*Player.dt, transform.localPosition.y + velocityY*Player.dt, transform.localPosition.z + velocityZ*Player.dt );
			Debug.Log(transform.localPosition);
				if (transform.localPosition.z >= targetPosition.z) {
					startMove = false; 
					ReturnObjectPool();
                }
		}
	}


	private void ReturnObjectPool(){
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.INGAME_ATTACK_BOSS);
		ObjectPool.DefaultObjectPool.returnObjectToPool(transform.gameObject);
	}
}
