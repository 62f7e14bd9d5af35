/*
 * On player contact outside boss mode, turns boss mode on, attaches a BossController that builds
 * the boss, and returns itself to the pool.
 */
using UnityEngine;

public class BossStarter : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "PlayerNoumenon" && !Player.sharedPlayer().GetIsBossMod()){
			Player.sharedPlayer().SetIsBossMod(true);
			Player.sharedPlayer().gameObject.AddComponent<BossController>().CreatBoss();
			ObjectPool.DefaultObjectPool.returnObjectToPool(this.gameObject);
			Debug.Log("<color=teal>InBoss:</color> ");
		}
	}

}
