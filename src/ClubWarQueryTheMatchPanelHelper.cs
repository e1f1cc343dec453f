/*
 * Empty component marked to run in edit mode as well; it holds no fields or logic.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClubWarQueryTheMatchPanelHelper : MonoBehaviour
{
}
