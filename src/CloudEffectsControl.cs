/*
 * Registers for the cloud-effect notification; CloudEffectShow spawns the cloud particle prefab
 * under this object at a fixed offset and scale, and schedules it for destruction after 10
 * seconds.
 */
using UnityEngine;

public class CloudEffectsControl : MonoBehaviour
{
	private GameObject cloudEffect;
	// Use this for initialization
	void Start ()
	{
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_CLOUD_EFFECT_SHOW);
		 
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void CloudEffectShow(){
		cloudEffect = Instantiate(Resources.Load("particles/Fly_chuchang")) as GameObject;
		cloudEffect.transform.parent = this.transform;
		cloudEffect.transform.localPosition = new Vector3(-6.9f,-33.20f,-800f);
		cloudEffect.transform.localScale = new Vector3(568,568,568);
		Destroy(cloudEffect,10f);
	}
}
