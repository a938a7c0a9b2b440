/*
 * Tilt control from the accelerometer. During play it rolls, yaws and pitches the aircraft model
 * from a smoothed tilt value and spins this transform around z. In the menu, buy and level screens
 * it resets both to a fixed pose.
 */
using System;
using UnityEngine;

[Serializable]
public class camrot : MonoBehaviour
{
	public Vector3 restPosition;

	public Quaternion calibrationRotation;

	/// <summary>
	/// The model whose local angles are set from the tilt; it must be assigned.
	/// </summary>
	public Transform flugzeug;

	/// <summary>
	/// Smoothed tilt value, kept between steps.
	/// </summary>
	public float rr;

	public camrot()
	{
		this.restPosition = new Vector3(0, 0, -1);
	}

	public virtual void Calibrate()
	{
		Vector3 acceleration = Input.acceleration;
		// Stores the rotation that would turn the current acceleration vector onto restPosition
		// (0, 0, -1).
		this.calibrationRotation = Quaternion.FromToRotation(acceleration, this.restPosition);
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		// The device's x acceleration, negated, gives the tilt value.
		float neigung = -Input.acceleration.x;
		// Gameplay is any state with a non-empty menu other than "buy" or "level".
		if (Spiel.menu != string.Empty && Spiel.menu != "buy" && Spiel.menu != "level")
		{
			// Moves rr 80% of the way to the target each step; a tilt of 0.2 gives a target of
			// -10.
			this.rr = Mathf.Lerp(this.rr, -neigung * 50f, 0.8f);
			// Roll is clamped to ±20. At a 0.02 s step, rr 10 gives 10 × 0.61 × 0.02 × 166 ≈
			// 20.25, which is clamped to 20.
			float z = Mathf.Clamp(this.rr * 0.61f * Time.deltaTime * 166, -20, 20);
			Vector3 localEulerAngles = this.flugzeug.transform.localEulerAngles;
			localEulerAngles.z = z;
			this.flugzeug.transform.localEulerAngles = localEulerAngles;
			// Yaw stays within 175–185; with the same rr it is 180 + 0.5 × -8.05 ≈ 175.97.
			float y = 0.5f * Mathf.Clamp(-1 * this.rr * 0.61f * Time.deltaTime * 66, -10, 10) + 180;
			Vector3 localEulerAngles2 = this.flugzeug.transform.localEulerAngles;
			localEulerAngles2.y = y;
			this.flugzeug.transform.localEulerAngles = localEulerAngles2;
			// Pitch is clamped to ±8 and then made positive, so it ranges over 0–5.6; rr 10 hits
			// the clamp and gives 5.6.
			float x = 0.7f * Mathf.Abs(Mathf.Clamp(-1 * this.rr * 0.61f * Time.deltaTime * 66, -8, 8));
			Vector3 localEulerAngles3 = this.flugzeug.transform.localEulerAngles;
			localEulerAngles3.x = x;
			this.flugzeug.transform.localEulerAngles = localEulerAngles3;
			// Rotates by an increment each step rather than setting an angle. A tilt of 0.2 with
			// no upgrade turns 0.2 × 120 × 0.16 = 3.84 degrees per step; each upgrade point adds
			// 0.048 to the factor.
			this.transform.Rotate(new Vector3(0, 0, neigung * ((120 + Spiel.tiltUPGRADE * 0.3f) * 0.16f)));
		} else
		{
			this.transform.rotation = Quaternion.identity;
			// Outside play the model is set to world Euler angles (0, -90, 0), one component at a
			// time.
			Vector3 rotation = this.flugzeug.transform.eulerAngles;
			rotation.z = 0;
			this.flugzeug.transform.eulerAngles = rotation;
			Vector3 rotation2 = this.flugzeug.transform.eulerAngles;
			rotation2.x = 0;
			this.flugzeug.transform.eulerAngles = rotation2;
			Vector3 rotation3 = this.flugzeug.transform.eulerAngles;
			rotation3.y = -90;
			this.flugzeug.transform.eulerAngles = rotation3;
		}
	}
}
