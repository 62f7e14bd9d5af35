/*
 * A super-jump pad. Awake attaches a Tanbantexiao particle child at zero offset and finds the
 * PathAwareObject on this object or a parent. When an object named PlayerNoumenon enters the
 * trigger, the player is told to super jump from this position using the path data. A pooled trail
 * effect is attached at (0, 0, -1) on the player, the super-jump stat goes up by one, the effect
 * is queued to return to the pool after jumpHalfTime seconds, and the jump sound plays.
 */
using UnityEngine;

public class Superjump : MonoBehaviour
{
	
	private PathAwareObject pathAwareOjbect;
	
	public float jumpHeight = 10f;
	
	public float jumpHalfTime = 1f;
	
	void Awake ()
	{
		GameObject Tanban = (GameObject)Instantiate (Resources.Load ("particles/Tanbantexiao"));
		Tanban.transform.parent = transform;
		Tanban.transform.localPosition = Vector3.zero;
		Tanban.transform.localRotation = Quaternion.identity;
		pathAwareOjbect = GetComponent<PathAwareObject> ();
		if (pathAwareOjbect == null) {
			// The parent search is used only when this object has no PathAwareObject itself.
			pathAwareOjbect = GetComponentInParent<PathAwareObject> ();	
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "PlayerNoumenon") {
			Player.sharedPlayer ().ReadyToSuperJump (jumpHeight, jumpHalfTime, transform.position, pathAwareOjbect.getBornZProportion (), pathAwareOjbect.getBornPath ());

			// 特效
			Player.sharedPlayer ().superJumpEffect = ObjectPool.DefaultObjectPool.GetObjectFromPool ("particles/tanban_juesetuowei");
			Player.sharedPlayer ().superJumpEffect.transform.parent = Player.sharedPlayer ().transform;
			Player.sharedPlayer ().superJumpEffect.transform.localPosition = new Vector3 (0, 0, -1);
			Player.sharedPlayer ().superJumpEffect.transform.localRotation = Quaternion.identity;
			// 设置任务完成
			Player.sharedPlayer ().GetComponent<InGameStats> ().UpdateStats (TaskService.TARGET_TYPE_SUPER_JUMP_EFFECTION, 1);
			ObjectPool.DefaultObjectPool.returnObjectToPoolWithDelay (Player.sharedPlayer ().superJumpEffect, jumpHalfTime);
			// 跳甩音效
			Player.sharedPlayer ().superJumpAudio.Play ();

		}
	}
}
