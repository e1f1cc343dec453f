/*
 * Empty component, also active in edit mode, with no behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DecorationRoot : MonoBehaviour
{
}
