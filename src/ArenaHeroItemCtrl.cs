using UnityEngine;

public class ArenaHeroItemCtrl : MonoBehaviour
{
}
