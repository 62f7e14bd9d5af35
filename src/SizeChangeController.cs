/*
 * On start, moves the object to the local origin and plays one HOTween sequence of three uniform
 * localScale tweens, to scaleA, scaleB and then scaleC. The first tween eases out cubic and the
 * other two ease in cubic.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class SizeChangeController : MonoBehaviour
{
	
	public Vector3 startPositon;
	
	public float timeA;
	
	public float scaleA;
	
	public float timeB;
	
	public float scaleB;
	
	public float timeC;
	
	public float scaleC;
	
	void Start ()
	{		
		transform.localPosition =  new Vector3 (0,0,0);
		StartTweenThreeTimes (timeA, scaleA, timeB, scaleB, timeC, scaleC);
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// The three steps run in order, e.g. 0.3 s to 1.2, then 0.2 s to 1, then 0.1 s to 0.
	/// </summary>
	private void StartTweenThreeTimes (float timeA, float scaleA, float timeB, float scaleB, float timeC, float scaleC)
	{
		// Loops(1) plays the sequence once. Its total length is timeA + timeB + timeC, so 0.3 +
		// 0.2 + 0.1 gives 0.6 s. Passing false to Prop makes each scale an absolute target.
		Sequence mySequence = new Sequence (new SequenceParms ().Loops (1));
		mySequence.Append (HOTween.To (transform, timeA, new TweenParms ().Prop ("localScale", new Vector3 (scaleA, scaleA, scaleA), false).Ease (EaseType.EaseOutCubic)));
		mySequence.Append (HOTween.To (transform, timeB, new TweenParms ().Prop ("localScale", new Vector3 (scaleB, scaleB, scaleB), false).Ease (EaseType.EaseInCubic)));
		mySequence.Append (HOTween.To (transform, timeC, new TweenParms ().Prop ("localScale", new Vector3 (scaleC, scaleC, scaleC), false).Ease (EaseType.EaseInCubic)));
		mySequence.Play ();
	}
}
