/// <summary>
/// Each frame, converts two shared upgrade counters into visible jet parts and publishes their step
/// numbers. Spiel.tiltUPGRADE is split into bands handlUP wide, which choose how many of eight
/// paired pieces are shown and which of five materials they wear, with the band number going to
/// Spiel.tilthelper. Spiel.boostUPGRADE is split into bands boostUP wide, which choose one u5
/// object and one tunnel particle set, with the band number going to Spiel.boosthelper. During
/// Play, the chosen u5 object is also shown or hidden by whether boost is on and mouse button 0 is
/// held.
/// </summary>
[System.Serializable]
public class jetupgrade : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The four front pieces; each is switched and recoloured together with its partner in the b
    /// group, so upgrade1 always matches upgrade1b.
    /// </summary>
    public UnityEngine.GameObject upgrade1;

    public UnityEngine.GameObject upgrade2;

    public UnityEngine.GameObject upgrade3;

    public UnityEngine.GameObject upgrade4;

    public UnityEngine.GameObject upgrade1b;

    public UnityEngine.GameObject upgrade2b;

    public UnityEngine.GameObject upgrade3b;

    public UnityEngine.GameObject upgrade4b;

    /// <summary>
    /// Five boost objects indexed by boost band; Update touches u5[0] to u5[4] and reads
    /// u5[Spiel.boosthelper - 1], so it needs at least five entries.
    /// </summary>
    public UnityEngine.GameObject[] u5;

    /// <summary>
    /// Material tiers for the tilt pieces, applied in order M1 to M5 as tiltUPGRADE rises.
    /// </summary>
    public UnityEngine.Material upgradeM1;

    public UnityEngine.Material upgradeM2;

    public UnityEngine.Material upgradeM3;

    public UnityEngine.Material upgradeM4;

    public UnityEngine.Material upgradeM5;

    /// <summary>
    /// Width of one tilt band in tiltUPGRADE units; fifteen bands cover 0 up to but not including
    /// 15 × handlUP, which is 300 with the default.
    /// </summary>
    public int handlUP;

    /// <summary>
    /// Width of one boost band in boostUPGRADE units; five bands cover 0 to 149 with the default of
    /// 30.
    /// </summary>
    public int boostUP;

    /// <summary>
    /// Four particle sets, chosen by boost band and all switched off whenever the boost block's
    /// menu condition fails.
    /// </summary>
    public UnityEngine.Transform[] tunnelparticles;

    /// <summary>
    /// Unity serialization replaces these defaults with any values saved on the component, so the
    /// inspector decides the real band widths.
    /// </summary>
    public jetupgrade()
    {
        handlUP = 20;
        boostUP = 30;
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Half-open range test: a is included and b is not, so a boundary value belongs to exactly one
    /// band; isbetween(20, 40, 40) is false and 40 falls in the next band.
    /// </summary>
    public virtual bool isbetween(int a, int b, int input)
    {
        return input >= a && input < b;
    }

    /// <summary>
    /// Shows all eight tilt pieces; the upper tilt bands call it before assigning materials.
    /// </summary>
    public virtual void allvisibleUP()
    {
        upgrade1.active = true;
        upgrade2.active = true;
        upgrade3.active = true;
        upgrade4.active = true;
        upgrade1b.active = true;
        upgrade2b.active = true;
        upgrade3b.active = true;
        upgrade4b.active = true;
    }

    /// <summary>
    /// Resets all eight pieces to the base material, so the low bands undo any higher tier left
    /// from an earlier frame.
    /// </summary>
    public virtual void allvisibleUPmat()
    {
        upgrade1.renderer.sharedMaterial = upgradeM1;
        upgrade2.renderer.sharedMaterial = upgradeM1;
        upgrade3.renderer.sharedMaterial = upgradeM1;
        upgrade4.renderer.sharedMaterial = upgradeM1;
        upgrade1b.renderer.sharedMaterial = upgradeM1;
        upgrade2b.renderer.sharedMaterial = upgradeM1;
        upgrade3b.renderer.sharedMaterial = upgradeM1;
        upgrade4b.renderer.sharedMaterial = upgradeM1;
    }

    public virtual void Update()
    {
        // Relies on Spiel.boosthelper being 1 to 5, as set by the boost bands at the end of this
        // method; any other value puts the index outside u5. The timeScale check keeps the part
        // hidden while time is stopped.
        if (Spiel.menu == "Play")
        {
            if (Spiel.boostMODUS != 0 && UnityEngine.Input.GetMouseButton(0) && UnityEngine.Time.timeScale > 0)
                u5[Spiel.boosthelper-1].active = true;
            else
                u5[Spiel.boosthelper-1].active = false;
        }
        // The tilt checks are separate ifs, but the half-open bands never overlap, so at most one
        // runs per frame. A value below zero or at least 15 × handlUP matches none and leaves
        // pieces, materials and tilthelper as they were.
        if (isbetween(0, handlUP, Spiel.tiltUPGRADE))
        {
            // Band 0 hides every piece; bands 1 to 3 then show the first two, three and all four
            // pairs, all in the base material.
            Spiel.tilthelper = 1;
            upgrade1.active = false;
            upgrade2.active = false;
            upgrade3.active = false;
            upgrade4.active = false;
            upgrade1b.active = false;
            upgrade2b.active = false;
            upgrade3b.active = false;
            upgrade4b.active = false;
            allvisibleUPmat();
        }
        if (isbetween(handlUP, handlUP * 2, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 2;
            upgrade1.active = true;
            upgrade2.active = true;
            upgrade3.active = false;
            upgrade4.active = false;
            upgrade1b.active = true;
            upgrade2b.active = true;
            upgrade3b.active = false;
            upgrade4b.active = false;
            allvisibleUPmat();
        }
        if (isbetween(handlUP * 2, handlUP * 3, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 3;
            upgrade1.active = true;
            upgrade2.active = true;
            upgrade3.active = true;
            upgrade4.active = false;
            upgrade1b.active = true;
            upgrade2b.active = true;
            upgrade3b.active = true;
            upgrade4b.active = false;
            allvisibleUPmat();
        }
        // From this band on every piece stays visible; only the materials change.
        if (isbetween(handlUP * 3, handlUP * 4, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 4;
            allvisibleUP();
            allvisibleUPmat();
        }
        // Example with handlUP 20: tiltUPGRADE 95 lies in [80, 100), so tilthelper is 5 and pairs
        // 1 and 2 get upgradeM2 while pairs 3 and 4 keep upgradeM1.
        if (isbetween(handlUP * 4, handlUP * 5, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 5;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM2;
            upgrade2.renderer.sharedMaterial = upgradeM2;
            upgrade3.renderer.sharedMaterial = upgradeM1;
            upgrade4.renderer.sharedMaterial = upgradeM1;
            upgrade1b.renderer.sharedMaterial = upgradeM2;
            upgrade2b.renderer.sharedMaterial = upgradeM2;
            upgrade3b.renderer.sharedMaterial = upgradeM1;
            upgrade4b.renderer.sharedMaterial = upgradeM1;
        }
        if (isbetween(handlUP * 5, handlUP * 6, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 6;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM2;
            upgrade2.renderer.sharedMaterial = upgradeM2;
            upgrade3.renderer.sharedMaterial = upgradeM2;
            upgrade4.renderer.sharedMaterial = upgradeM1;
            upgrade1b.renderer.sharedMaterial = upgradeM2;
            upgrade2b.renderer.sharedMaterial = upgradeM2;
            upgrade3b.renderer.sharedMaterial = upgradeM2;
            upgrade4b.renderer.sharedMaterial = upgradeM1;
        }
        if (isbetween(handlUP * 6, handlUP * 7, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 7;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM2;
            upgrade2.renderer.sharedMaterial = upgradeM2;
            upgrade3.renderer.sharedMaterial = upgradeM2;
            upgrade4.renderer.sharedMaterial = upgradeM2;
            upgrade1b.renderer.sharedMaterial = upgradeM2;
            upgrade2b.renderer.sharedMaterial = upgradeM2;
            upgrade3b.renderer.sharedMaterial = upgradeM2;
            upgrade4b.renderer.sharedMaterial = upgradeM2;
        }
        // Each of M2, M3 and M4 spreads over three bands, covering pairs 1 and 2, then 1 to 3,
        // then all four; the next tier then starts again on pairs 1 and 2.
        if (isbetween(handlUP * 7, handlUP * 8, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 8;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM3;
            upgrade2.renderer.sharedMaterial = upgradeM3;
            upgrade3.renderer.sharedMaterial = upgradeM2;
            upgrade4.renderer.sharedMaterial = upgradeM2;
            upgrade1b.renderer.sharedMaterial = upgradeM3;
            upgrade2b.renderer.sharedMaterial = upgradeM3;
            upgrade3b.renderer.sharedMaterial = upgradeM2;
            upgrade4b.renderer.sharedMaterial = upgradeM2;
        }
        if (isbetween(handlUP * 8, handlUP * 9, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 9;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM3;
            upgrade2.renderer.sharedMaterial = upgradeM3;
            upgrade3.renderer.sharedMaterial = upgradeM3;
            upgrade4.renderer.sharedMaterial = upgradeM2;
            upgrade1b.renderer.sharedMaterial = upgradeM3;
            upgrade2b.renderer.sharedMaterial = upgradeM3;
            upgrade3b.renderer.sharedMaterial = upgradeM3;
            upgrade4b.renderer.sharedMaterial = upgradeM2;
        }
        if (isbetween(handlUP * 9, handlUP * 10, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 10;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM3;
            upgrade2.renderer.sharedMaterial = upgradeM3;
            upgrade3.renderer.sharedMaterial = upgradeM3;
            upgrade4.renderer.sharedMaterial = upgradeM3;
            upgrade1b.renderer.sharedMaterial = upgradeM3;
            upgrade2b.renderer.sharedMaterial = upgradeM3;
            upgrade3b.renderer.sharedMaterial = upgradeM3;
            upgrade4b.renderer.sharedMaterial = upgradeM3;
        }
        if (isbetween(handlUP * 10, handlUP * 11, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 11;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM4;
            upgrade2.renderer.sharedMaterial = upgradeM4;
            upgrade3.renderer.sharedMaterial = upgradeM3;
            upgrade4.renderer.sharedMaterial = upgradeM3;
            upgrade1b.renderer.sharedMaterial = upgradeM4;
            upgrade2b.renderer.sharedMaterial = upgradeM4;
            upgrade3b.renderer.sharedMaterial = upgradeM3;
            upgrade4b.renderer.sharedMaterial = upgradeM3;
        }
        if (isbetween(handlUP * 11, handlUP * 12, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 12;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM4;
            upgrade2.renderer.sharedMaterial = upgradeM4;
            upgrade3.renderer.sharedMaterial = upgradeM4;
            upgrade4.renderer.sharedMaterial = upgradeM3;
            upgrade1b.renderer.sharedMaterial = upgradeM4;
            upgrade2b.renderer.sharedMaterial = upgradeM4;
            upgrade3b.renderer.sharedMaterial = upgradeM4;
            upgrade4b.renderer.sharedMaterial = upgradeM3;
        }
        if (isbetween(handlUP * 12, handlUP * 13, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 13;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM4;
            upgrade2.renderer.sharedMaterial = upgradeM4;
            upgrade3.renderer.sharedMaterial = upgradeM4;
            upgrade4.renderer.sharedMaterial = upgradeM4;
            upgrade1b.renderer.sharedMaterial = upgradeM4;
            upgrade2b.renderer.sharedMaterial = upgradeM4;
            upgrade3b.renderer.sharedMaterial = upgradeM4;
            upgrade4b.renderer.sharedMaterial = upgradeM4;
        }
        // upgradeM5 covers two bands only: pairs 1 and 2 here, then all four in the last band,
        // with no three-pair step.
        if (isbetween(handlUP * 13, handlUP * 14, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 14;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM5;
            upgrade2.renderer.sharedMaterial = upgradeM5;
            upgrade3.renderer.sharedMaterial = upgradeM4;
            upgrade4.renderer.sharedMaterial = upgradeM4;
            upgrade1b.renderer.sharedMaterial = upgradeM5;
            upgrade2b.renderer.sharedMaterial = upgradeM5;
            upgrade3b.renderer.sharedMaterial = upgradeM4;
            upgrade4b.renderer.sharedMaterial = upgradeM4;
        }
        // Last tilt band, 280 to 299 with handlUP 20; higher values match no band and leave the
        // last applied state in place.
        if (isbetween(handlUP * 14, handlUP * 15, Spiel.tiltUPGRADE))
        {
            Spiel.tilthelper = 15;
            allvisibleUP();
            upgrade1.renderer.sharedMaterial = upgradeM5;
            upgrade2.renderer.sharedMaterial = upgradeM5;
            upgrade3.renderer.sharedMaterial = upgradeM5;
            upgrade4.renderer.sharedMaterial = upgradeM5;
            upgrade1b.renderer.sharedMaterial = upgradeM5;
            upgrade2b.renderer.sharedMaterial = upgradeM5;
            upgrade3b.renderer.sharedMaterial = upgradeM5;
            upgrade4b.renderer.sharedMaterial = upgradeM5;
        }
        // Boost bands are applied when Spiel.menu is empty or during Play with boostMODUS exactly
        // 1. In that second case this block runs after the mouse check above and sets the band's
        // u5 entry active again in the same frame, so the last assignment wins.
        if (Spiel.menu == string.Empty || (Spiel.menu == "Play" && Spiel.boostMODUS == 1))
        {
            // Each boost band shows exactly one u5 entry, hides the other four and stores its
            // 1-based number in boosthelper, which the check at the top of Update reads on later
            // frames.
            if (isbetween(0, boostUP, Spiel.boostUPGRADE))
            {
                u5[0].active = true;
                u5[1].active = false;
                u5[2].active = false;
                u5[3].active = false;
                u5[4].active = false;
                Spiel.boosthelper = 1;
                tunnelparticles[0].active = true;
                tunnelparticles[1].active = false;
                tunnelparticles[2].active = false;
                tunnelparticles[3].active = false;
            }
            if (isbetween(boostUP, boostUP * 2, Spiel.boostUPGRADE))
            {
                u5[0].active = false;
                u5[1].active = true;
                u5[2].active = false;
                u5[3].active = false;
                u5[4].active = false;
                Spiel.boosthelper = 2;
                tunnelparticles[0].active = false;
                tunnelparticles[1].active = true;
                tunnelparticles[2].active = false;
                tunnelparticles[3].active = false;
            }
            if (isbetween(boostUP * 2, boostUP * 3, Spiel.boostUPGRADE))
            {
                u5[0].active = false;
                u5[1].active = false;
                u5[2].active = true;
                u5[3].active = false;
                u5[4].active = false;
                Spiel.boosthelper = 3;
                tunnelparticles[0].active = false;
                tunnelparticles[1].active = false;
                tunnelparticles[2].active = true;
                tunnelparticles[3].active = false;
            }
            // This band selects tunnelparticles[0] again; across the five bands the particle index
            // runs 0, 1, 2, 0, 3.
            if (isbetween(boostUP * 3, boostUP * 4, Spiel.boostUPGRADE))
            {
                u5[0].active = false;
                u5[1].active = false;
                u5[2].active = false;
                u5[3].active = true;
                u5[4].active = false;
                Spiel.boosthelper = 4;
                tunnelparticles[0].active = true;
                tunnelparticles[1].active = false;
                tunnelparticles[2].active = false;
                tunnelparticles[3].active = false;
            }
            // Example with boostUP 30: boostUPGRADE 125 lies in [120, 150), so u5[4] and
            // tunnelparticles[3] are shown and boosthelper is 5; 150 or more matches no band.
            if (isbetween(boostUP * 4, boostUP * 5, Spiel.boostUPGRADE))
            {
                u5[0].active = false;
                u5[1].active = false;
                u5[2].active = false;
                u5[3].active = false;
                u5[4].active = true;
                Spiel.boosthelper = 5;
                tunnelparticles[0].active = false;
                tunnelparticles[1].active = false;
                tunnelparticles[2].active = false;
                tunnelparticles[3].active = true;
            }
        }
        else
        {
            // Outside those cases all tunnel particles are hidden, while the u5 entries are left
            // to the Play check at the top.
            tunnelparticles[0].active = false;
            tunnelparticles[1].active = false;
            tunnelparticles[2].active = false;
            tunnelparticles[3].active = false;
        }
    }
}
