using UnityEngine;

/// <summary>
/// One hero cell of an arena line-up.
/// </summary>
public class ArenaHeroItemCtrl : MonoBehaviour
{
    /// <summary>
    /// The hero the cell shows; the PVP strong-hero red point on the cell looks for it.
    /// </summary>
    public HeroData heroData;
}
