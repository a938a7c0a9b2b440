/// <summary>
/// Turns ongoing trigger contact with objects tagged "hindernis" into a per-physics-step flag,
/// published as 1 or 0 in Spiel.BODENX1red, and records the touched material's name.
/// </summary>
[System.Serializable]
public class bodenred : UnityEngine.MonoBehaviour
{
    public bool coll;

    public bool stay;

    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "hindernis")
        {
            Spiel.bodenalarmmat = other.renderer.sharedMaterial.name;
            stay = true;
        }
    }

    public virtual void FixedUpdate()
    {
        if (stay)
        {
            coll = true;
            // Clearing stay here means coll remains true only while OnTriggerStay keeps firing
            // between steps.
            stay = false;
            Spiel.BODENX1red = 1;
        }
        else
        {
            coll = false;
            Spiel.BODENX1red = 0;
        }
    }
}
