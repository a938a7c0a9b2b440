/*
 * Conveyor of GameObjects that slide toward negative z and are moved to the far end once they pass
 * a restart point, which gives an endless track. The owner fills abschnittsliste and sets
 * geschwindigkeit, then calls abschnitte_z_bewegung once per physics step. The counter i and
 * letztepos persist between calls and steer where recycled sections land.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tiles {
	public ArrayList abschnittsliste;
	public float pos;
	public float letztepos;
	public int i;
	public float streckenabschnittlaenge = 10;
	public float geschwindigkeit;
	public float anzahlabschnitte = 18;
	public Tiles() {
		abschnittsliste = new ArrayList();
	}
	/// <summary>
	/// Sections at or below this z are recycled instead of moved.
	/// </summary>
	public float z_neustartpunkt = -38;
	public int landschaftswechsel;
	public virtual void abschnitte_z_bewegung () {
		float schritt;
		foreach (GameObject abschnitt in abschnittsliste) {
			// At speed 8 a section moves 0.32 units per call.
			schritt = geschwindigkeit * 0.04f;
			if (abschnitt.transform.position.z > z_neustartpunkt) {
				Vector3 position = abschnitt.transform.position;
				position.z = abschnitt.transform.position.z - schritt;
				abschnitt.transform.position = position;
			} else {
				// letztepos holds the z of the section handled just before this one; across calls
				// it is the last list entry's z. The larger of that and this section's own z is
				// used, so the section goes one bounds length past the furthest of the two.
				pos = abschnitt.transform.position.z;
				if (pos > letztepos) {
					pos = abschnitt.transform.position.z;
				} else {
					pos = letztepos;
				}
				i++;
				// The count of recycled sections goes into a float modulo of anzahlabschnitte - 1.
				// With 14 sections that is i % 13, so on counts 1, 14, 27… the placed section is
				// also pulled back by one step.
				if ((i % (anzahlabschnitte - 1)) == 1) {
					Vector3 position = abschnitt.transform.position;
					position.z = (pos + abschnitt.renderer.bounds.size.z) - schritt;
					abschnitt.transform.position = position;
				} else {
					Vector3 position = abschnitt.transform.position;
					position.z = pos + abschnitt.renderer.bounds.size.z;
					abschnitt.transform.position = position;
				}
				// Only lists given a landschaftswechsel above zero get a sideways shuffle; the
				// road keeps 0 and skips it.
				if (0 < landschaftswechsel) {
					landschaftswechsel_xachse(abschnitt, landschaftswechsel);
				}
			}
			// Recorded after any move, so the next section in the list is placed relative to this
			// one's new z.
			letztepos = abschnitt.transform.position.z;
		}
	}
	
	/// <summary>
	/// Picks an integer side in [0, anzahl) and sets x to side × -200. It publishes the side to
	/// Spiel.rndnummultip and has the object's randomhindernis component reroll. Each section
	/// passed in must carry that component.
	/// </summary>
	private void landschaftswechsel_xachse (GameObject obj, int anzahl) {
		int seite;
		randomhindernis hindernisse;
		seite = Random.Range(0, anzahl);
		Spiel.rndnummultip = seite;
		Vector3 position = obj.transform.position;
		position.x = seite * -200;
		obj.transform.position = position;
		hindernisse = (obj.GetComponent("randomhindernis") as randomhindernis);
		hindernisse.rnd();
	}
}
