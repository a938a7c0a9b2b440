using UnityEngine;
using System.Collections;

[System.Serializable]
public class Spiel {
	public static string menu = "";
	public static int geschwindigkeitspiel, levelSPIEL, levelSPIEL2, tiltUPGRADE, boostUPGRADE, tilthelper, boosthelper, boostMODUS;
	public static int KURZunsterblich, extrabodeFARBE, BODENX1, BODENX1red, rndnummultip;
	public static float krummungsextrafaktor;
	public static string bodenalarmmat;
	public static string LANG_kostet, LANG_steuerung, LANG_gewonnen, LANG_anzahlspiele, LANG_levelzuruecksetzen, LANG_bereit, LANG_los;
	public static string LANG_punkte, LANG_levelverloren, LANG_kostenlosweiterspieln, LANG_weiterspielnfuer500, LANG_keinefortsetzungmoeglich, LANG_bewerten;
}
