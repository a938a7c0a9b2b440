/// <summary>
/// While an object named ".collider" stays inside this trigger, writes a code chosen by this
/// object's own name into Spiel.BODENX1.
/// </summary>
[System.Serializable]
public class bodenswitcher : UnityEngine.MonoBehaviour
{
    public bool stay;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        // b1 gives 5, b2 gives 3, b3 gives 2, b4 gives 1, b5 gives 4, and b6 to b8 give their own
        // digit; any other name leaves Spiel.BODENX1 unchanged.
        if (other.gameObject.name == ".collider")
        {
            if (gameObject.name == "b1")
                Spiel.BODENX1 = 5;
            if (gameObject.name == "b2")
                Spiel.BODENX1 = 3;
            if (gameObject.name == "b3")
                Spiel.BODENX1 = 2;
            if (gameObject.name == "b4")
                Spiel.BODENX1 = 1;
            if (gameObject.name == "b5")
                Spiel.BODENX1 = 4;
            if (gameObject.name == "b6")
                Spiel.BODENX1 = 6;
            if (gameObject.name == "b7")
                Spiel.BODENX1 = 7;
            if (gameObject.name == "b8")
                Spiel.BODENX1 = 8;
        }
    }
}
