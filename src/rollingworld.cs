/*
 * Animates shared materials every physics step. At random intervals it picks a blend mode and,
 * during play, a floor colour in Spiel.extrabodeFARBE. Every step it writes a curvature offset,
 * taken from rndplan's position, and the blend values into each material in Mats.
 */
using System;
using UnityEngine;

[Serializable]
public class rollingworld : MonoBehaviour
{
	public GameObject rndplan;

	public Material[] Mats;

	public int alpha;

	public int farbrandom;

	private float nextActionTime;

	private float period = 8f;

	private float periodx = 8f;

	private int fastBlend = 1;
	public virtual void Start()
	{}
	public virtual void FixedUpdate()
	{
		int levelfarbe;
		// nextActionTime grows by the chosen period, so this block runs once per period. It starts
		// at 0 and so runs on the first step.
		if (Time.time > this.nextActionTime)
		{
			this.farbrandom = UnityEngine.Random.Range(1, 4);
			// Random.Range with integers excludes the maximum, so periods are 7–19 seconds, or
			// 18–33 when farbrandom is 1.
			this.periodx = 2 + UnityEngine.Random.Range(5, 18);
			if (this.farbrandom == 1) this.periodx = 2 + UnityEngine.Random.Range(16, 32);
			this.fastBlend = UnityEngine.Random.Range(0, 2);
			this.nextActionTime += periodx;
			if (Spiel.menu != string.Empty && Spiel.menu != "buy" && Spiel.menu != "level")
			{
				if (Spiel.levelSPIEL == 0) Spiel.extrabodeFARBE = 0;
				else
				{
					// The colour rises one step per 20 in levelSPIEL2 (40 gives 3). Above 6 it
					// turns random in 1–7, and it is applied on 70% of picks, with 0 otherwise.
					levelfarbe = Mathf.RoundToInt(Spiel.levelSPIEL2 / 20) + 1;
					if (levelfarbe > 6) levelfarbe = UnityEngine.Random.Range(1, 8);
					if (UnityEngine.Random.Range(0, 100) < 70)
						Spiel.extrabodeFARBE = levelfarbe;
					else
						Spiel.extrabodeFARBE = 0;
				}
			}
		}

		Vector2 offset = Vector2.zero;
		// from ping-pongs between 0 and 1 about six times a second; the blend ping-pongs at speed
		// 1 or 4, depending on fastBlend.
		float fastPing = Mathf.PingPong(Time.time * 6.05f, 1f) / 1f;
		float from = Mathf.Lerp(0, 1f, fastPing);
		float blendPing = Mathf.PingPong(Time.time * (1 + fastBlend * 3), 1f) / 1f;
		float to = Mathf.Lerp(0, 1f, blendPing);
		// farbrandom 1 holds the blend at 1, 2 holds it at 0, and 3 keeps the ping-pong.
		if (this.farbrandom == 1) to = 1;
		else if (farbrandom == 2) to = 0;
		else if (farbrandom == 3) to = to;
		else to = 1;
		this.alpha = (int)to;
		// x is shifted by 56 and scaled by half the curvature factor.
		offset.y = (this.rndplan.transform.position.x + 56) * 0.5f * Spiel.krummungsextrafaktor;
		offset.x = this.rndplan.transform.position.y * 0.5f * Spiel.krummungsextrafaktor;

		foreach (Material material in Mats)
		{
			material.SetVector("_QOffset", offset);
			// In boost mode a blend of 1 is turned into 0 before the named materials read it.
			if (Spiel.boostMODUS == 1 && to == 1) to = 0;
			if (material.name == "Curvedblackwhite") material.SetFloat("_Blend", to);
			if (material.name == "plus") material.SetFloat("_Blend", from);
		}
	}
}
