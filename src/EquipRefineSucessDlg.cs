using UnityEngine;

public class EquipRefineSucessDlg : MonoBehaviour
{
}
