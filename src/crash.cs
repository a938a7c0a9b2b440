using System.Collections;

[System.Serializable]
public class crash : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject exp;

    public UnityEngine.GameObject flugzeug;

    public UnityEngine.AudioClip clicksound;

    public UnityEngine.AudioClip explosion;

    public int coinsperre;

    public crash()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (System.Convert.ToBoolean(((UnityEngine.Object) ((UnityEngine.Component) collision.collider).gameObject).name == "plus") && Spiel.menu == "Play" && coinsperre == 0)
        {
            coinsperre = 1;
            ((UnityEngine.Component) this).audio.PlayOneShot(clicksound, 1f);
            GameDataExample.gameCOINS++;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            coinsperre = 0;
        }
        if (System.Convert.ToBoolean(((UnityEngine.Component) collision.transform).tag == "hindernis") && Spiel.KURZunsterblich == 0 && Spiel.boostMODUS == 0)
        {
            UnityEngine.Handheld.Vibrate();
            ((UnityEngine.Component) this).audio.PlayOneShot(explosion, 1f);
            flugzeug.active = false;
            ((UnityEngine.Component) ((UnityEngine.Component) this).transform).collider.enabled = false;
            UnityEngine.GameObject instanceBullet = (UnityEngine.GameObject) (object) UnityEngine.Object.Instantiate((UnityEngine.Object) exp, new UnityEngine.Vector3(((UnityEngine.Component) this).transform.position.x, ((UnityEngine.Component) this).transform.position.y + 0.1f, ((UnityEngine.Component) this).transform.position.z), UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy((UnityEngine.Object) instanceBullet, (float) 4);
            yield return new UnityEngine.WaitForSeconds(0.5f);
            int i = 1;
            while (System.Convert.ToBoolean(i < 6))
            {
                flugzeug.active = false;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                flugzeug.active = true;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                i++;
            }
            if (System.Convert.ToBoolean(Spiel.menu == "Play"))
                Spiel.menu = "dead";
            int i2 = 1;
            while (System.Convert.ToBoolean(i2 < 6))
            {
                flugzeug.active = false;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                flugzeug.active = true;
                yield return new UnityEngine.WaitForSeconds(0.2f);
                i2++;
            }
            ((UnityEngine.Component) ((UnityEngine.Component) this).transform).collider.enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
