/*
 * Builds an endless scrolling road and landscape out of tile copies, then drives them every
 * physics step and sets this object's height from the game state. Start clones the two template
 * models into Tiles lists and then destroys the templates, so Tiles only ever moves the clones.
 * FixedUpdate moves every section first and only then copies Spiel.geschwindigkeitspiel into each
 * list, so a speed change takes effect one step later.
 */
using System;
using UnityEngine;

[Serializable]
public class Planex : MonoBehaviour
{
	public Transform model3d_strasse;

	public Transform model3d_landschaft;

	public Transform model3d_gegenverkehr;

	public GameObject car;

	public GameObject car2;

	public GameObject car3;

	public Tiles strasse;

	public Tiles landschaft;

	public Tiles gegenverkehr;

	public Transform tempObject;

	public Transform tempObject2;

	public Transform tempObject3;

	public virtual void Start()
	{
		strasse = new Tiles();
		// With 14 sections the loop starting at 1 makes 13 road copies, which matches the modulo
		// of 13 used when Tiles recycles them.
		strasse.anzahlabschnitte = 14;
		strasse.geschwindigkeit = 8;
		for (int i = 1; i < strasse.anzahlabschnitte; i++)
		{
			// Copies are laid end to end by their own bounds length and shifted back by 30; for a
			// length of 10, copy 1 sits at z -20 and copy 13 at z 100.
			this.tempObject = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.model3d_strasse, new Vector3(0, 0, i * this.model3d_strasse.renderer.bounds.size.z - 30), Quaternion.identity);
			strasse.abschnittsliste.Add(this.tempObject.gameObject);
		}

		landschaft = new Tiles();
		landschaft.anzahlabschnitte = 3;
		// A value of 2 makes every recycled landscape section jump at random to x 0 or x -200.
		landschaft.landschaftswechsel = 2;
		for (int j = 1; j < landschaft.anzahlabschnitte; j++)
		{
			this.tempObject2 = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.model3d_landschaft, new Vector3(this.model3d_landschaft.transform.position.x, this.model3d_landschaft.transform.position.y, j * this.model3d_landschaft.renderer.bounds.size.z), Quaternion.identity);
			landschaft.abschnittsliste.Add(this.tempObject2.gameObject);
		}


		// The templates are removed only after cloning, because the loops above read their bounds
		// and position.
		UnityEngine.Object.Destroy(this.model3d_strasse.gameObject);
		UnityEngine.Object.Destroy(this.model3d_landschaft.gameObject);
	}

	public virtual void FixedUpdate()
	{
		strasse.abschnitte_z_bewegung();
		landschaft.abschnitte_z_bewegung();

		strasse.geschwindigkeit = Spiel.geschwindigkeitspiel;
		landschaft.geschwindigkeit = Spiel.geschwindigkeitspiel;


		// Nested if: for a nonzero level, y is 1.75 when level % 4 is 2 (levels 2, 6, 10…) and
		// -0.75 otherwise; level 0 gives -0.75.
		if (Spiel.levelSPIEL != 0) if (Spiel.levelSPIEL % 4 == 2)
		{
			Vector3 localPosition = this.transform.localPosition;
			localPosition.y = 1.75f;
			this.transform.localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition2 = this.transform.localPosition;
			localPosition2.y = -0.75f;
			this.transform.localPosition = localPosition2;
		} else
		{
			Vector3 localPosition3 = this.transform.localPosition;
			localPosition3.y = -0.75f;
			this.transform.localPosition = localPosition3;
		}

		// An empty menu overrides the level rule and always lifts the object to 1.75.
		if (Spiel.menu == string.Empty)
		{
			Vector3 localPosition4 = this.transform.localPosition;
			localPosition4.y = 1.75f;
			this.transform.localPosition = localPosition4;
		}
	}
}
