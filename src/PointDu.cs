/*
 * Empty marker component whose presence alone tags a transform.
 */
using UnityEngine;

public class PointDu : MonoBehaviour
{

}
