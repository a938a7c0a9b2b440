[System.Serializable]
public class bodenred : UnityEngine.MonoBehaviour
{
    public bool coll;

    public bool stay;

    public bodenred()
    {
    }

    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        if (System.Convert.ToBoolean(((UnityEngine.Component) other).gameObject.tag == "hindernis"))
        {
            Spiel.bodenalarmmat = ((UnityEngine.Object) ((UnityEngine.Component) other).renderer.sharedMaterial).name;
            stay = true;
        }
    }

    public virtual void FixedUpdate()
    {
        if (System.Convert.ToBoolean(stay))
        {
            coll = true;
            stay = false;
            Spiel.BODENX1red = 1;
        }
        else
        {
            coll = false;
            Spiel.BODENX1red = 0;
        }
    }

    public virtual void Main()
    {
    }
}
