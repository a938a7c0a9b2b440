/*
 * Drifts this object toward random points: it picks a target, eases there for moveDelay seconds,
 * then picks another.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class at : MonoBehaviour
{
	public bool waiting;
	
	private Vector3 randomPosition;
	
	private float moveDelay;
	
	/// <summary>
	/// The pause between new targets is 5 seconds.
	/// </summary>
	public at()
	{
		this.moveDelay = 5;
	}

	public virtual void FixedUpdate()
	{
		if (!this.waiting)
		{
			// Asks for a new target while no wait is running; LerpCube sets waiting straight away,
			// so the next steps ease instead.
			this.SendMessage("LerpCube");
		}
		else
		{
			// Each step covers deltaTime × 0.5 of the remaining distance, so the motion slows as
			// it nears the target.
			this.transform.position = Vector3.Lerp(this.transform.position, this.randomPosition, Time.deltaTime * 0.5f);
		}
	}

	public virtual IEnumerator LerpCube()
	{
		// Uses the integer Range overloads for x and y, and the two-argument Vector3 leaves z at
		// 0.
		this.randomPosition = new Vector3(UnityEngine.Random.Range(-50, -58), UnityEngine.Random.Range(4, -4));
		this.waiting = true;
		yield return new WaitForSeconds(this.moveDelay);
		this.waiting = false;
	}
}
