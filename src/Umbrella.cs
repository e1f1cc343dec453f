/*
 * Empty component that makes Unity add a MeshRenderer and MeshFilter.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class Umbrella : MonoBehaviour
{
}
