/*
 * Pooled effect that, on player contact in boss mode, shows its child 0 at the boss model's
 * position and tweens back to its own spot in 0.5 seconds; Reset hides the child for reuse.
 */
using UnityEngine;
using Holoville.HOTween;
public class BossSkill : PoolObjectBehavior
{
	private Vector3 myPosition;

	// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "PlayerNoumenon")
			if(Player.sharedPlayer().GetIsBossMod()){
				myPosition = transform.position;
				transform.position = Player.sharedPlayer().transform.parent.FindChild("Boss").transform.GetChild(0).position;
				transform.GetChild(0).gameObject.SetActive(true);
				HOTween.To(transform,0.5f,new TweenParms().Prop("position",myPosition));
			}
	}

	public override void Reset(Transform bornTransform, Transform localTransform)
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}
}
