/*
 * Reacts to physics hits as a coroutine: touching an object named "plus" during Play adds one
 * coin, and touching a "hindernis" object while Spiel.KURZunsterblich and Spiel.boostMODUS are
 * both 0 runs a crash sequence of vibration, explosion, collider off, a blinking flugzeug and a
 * switch of Spiel.menu from "Play" to "dead".
 */
using System.Collections;

[System.Serializable]
public class crash : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject exp;

    public UnityEngine.GameObject flugzeug;

    public UnityEngine.AudioClip clicksound;

    public UnityEngine.AudioClip explosion;

    /// <summary>
    /// Set to 1 for 0.5 s after a coin hit, so further "plus" hits in that window add nothing.
    /// </summary>
    public int coinsperre;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.collider.gameObject.name == "plus" && Spiel.menu == "Play" && coinsperre == 0)
        {
            coinsperre = 1;
            audio.PlayOneShot(clicksound, 1f);
            GameDataExample.gameCOINS++;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            coinsperre = 0;
        }
        if (collision.transform.tag == "hindernis" && Spiel.KURZunsterblich == 0 && Spiel.boostMODUS == 0)
        {
            UnityEngine.Handheld.Vibrate();
            audio.PlayOneShot(explosion, 1f);
            flugzeug.active = false;
            // With the collider off, no new hit can start a second sequence; it comes back on only
            // after both blink loops, 0.5 + 5 × 0.4 + 5 × 0.4 = 4.5 s later.
            transform.collider.enabled = false;
            UnityEngine.GameObject explosionInstance = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(exp, new UnityEngine.Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z), UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(explosionInstance, 4);
            yield return new UnityEngine.WaitForSeconds(0.5f);
            int i = 1;
            while (i < 6)
            {
                flugzeug.active = false;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                flugzeug.active = true;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                i++;
            }
            // Only a Play state becomes dead, so a hit in any other menu state still blinks but
            // leaves Spiel.menu as it is.
            if (Spiel.menu == "Play")
                Spiel.menu = "dead";
            int i2 = 1;
            while (i2 < 6)
            {
                flugzeug.active = false;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                flugzeug.active = true;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                i2++;
            }
            transform.collider.enabled = true;
        }
    }
}
