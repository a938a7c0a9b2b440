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
		GameObject a;
		float b;
		foreach (object abschnitt in abschnittsliste) {
			a = (GameObject)abschnitt;
			b = geschwindigkeit * 0.04f;
			if (a.transform.position.z > z_neustartpunkt) {
				Vector3 position = a.transform.position;
				position.z = a.transform.position.z - b;
				a.transform.position = position;
			} else {
				pos = a.transform.position.z;
				if (pos > letztepos) {
					pos = a.transform.position.z;
				} else {
					pos = letztepos;
				}
				i++;
				if ((i % (anzahlabschnitte - 1)) == 1) {
					Vector3 position = a.transform.position;
					position.z = (pos + a.renderer.bounds.size.z) - b;
					a.transform.position = position;
				} else {
					Vector3 position = a.transform.position;
					position.z = pos + a.renderer.bounds.size.z;
					a.transform.position = position;
				}
				if (0 < landschaftswechsel) {
					landschaftswechsel_xachse(a, landschaftswechsel);
				}
			}
			letztepos = a.transform.position.z;
		}
	}
	
	private void landschaftswechsel_xachse (GameObject obj, object anzahl) {
		int b;
		int c;
		randomhindernis d;
		b = Random.Range(0, (int)anzahl);
		Spiel.rndnummultip = b;
		c = b * -200;
		Vector3 position = obj.transform.position;
		position.x = c;
		obj.transform.position = position;
		d = null;
		d = (obj.GetComponent("randomhindernis") as randomhindernis);
		d.rnd();
	}
}
