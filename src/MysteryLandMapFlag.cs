/*
 * Marks a tappable map flag; the camera control forwards it when it is tapped.
 */
using UnityEngine;
using System.IO.Compression;

public class MysteryLandMapFlag : MonoBehaviour
{
	[HideInInspector]
	public int flagPointId;
}
