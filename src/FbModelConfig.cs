/*
 * Tunable values; the display manager uses monsterBornDelay as the gap between monster spawns.
 */
using UnityEngine;

public class FbModelConfig : MonoBehaviour {

    public float heroAttackCd = 1f;
    public float monsterMoveSpeed = 1f;
    public float meleeHeroAttackRangeMultip = 1.5f;
    public float rangeHeroAttackRangeMultip = 1f;

    public float monsterBornDelay = 1f;
}
