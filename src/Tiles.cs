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
	public float z_neustartpunkt = -38;
	public int landschaftswechsel;
	public virtual void abschnitte_z_bewegung () {
		float b;
		foreach (GameObject abschnitt in abschnittsliste) {
			b = geschwindigkeit * 0.04f;
			if (abschnitt.transform.position.z > z_neustartpunkt) {
				Vector3 position = abschnitt.transform.position;
				position.z = abschnitt.transform.position.z - b;
				abschnitt.transform.position = position;
			} else {
				pos = abschnitt.transform.position.z;
				if (pos > letztepos) {
					pos = abschnitt.transform.position.z;
				} else {
					pos = letztepos;
				}
				i++;
				if ((i % (anzahlabschnitte - 1)) == 1) {
					Vector3 position = abschnitt.transform.position;
					position.z = (pos + abschnitt.renderer.bounds.size.z) - b;
					abschnitt.transform.position = position;
				} else {
					Vector3 position = abschnitt.transform.position;
					position.z = pos + abschnitt.renderer.bounds.size.z;
					abschnitt.transform.position = position;
				}
				if (0 < landschaftswechsel) {
					landschaftswechsel_xachse(abschnitt, landschaftswechsel);
				}
			}
			letztepos = abschnitt.transform.position.z;
		}
	}
	
	private void landschaftswechsel_xachse (GameObject obj, int anzahl) {
		int b;
		randomhindernis d;
		b = Random.Range(0, anzahl);
		Spiel.rndnummultip = b;
		Vector3 position = obj.transform.position;
		position.x = b * -200;
		obj.transform.position = position;
		d = (obj.GetComponent("randomhindernis") as randomhindernis);
		d.rnd();
	}
}
