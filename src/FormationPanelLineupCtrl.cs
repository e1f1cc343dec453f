using UnityEngine;

public class FormationPanelLineupCtrl : MonoBehaviour
{
}
