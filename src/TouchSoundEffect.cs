/*
 * Each frame, plays the clip at this object's position when the first touch ends; other touches
 * are ignored.
 */
using UnityEngine;

public class TouchSoundEffect : MonoBehaviour
{

    public AudioClip sound;
	
	void Start () {
        
	}
	
	void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                AudioSource.PlayClipAtPoint(sound, transform.position);
            }
        }
	}
}
