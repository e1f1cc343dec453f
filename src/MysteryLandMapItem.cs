/*
 * Map point component that requires a BoxCollider and holds a point id and its path template.
 */
using UnityEngine;
using System.IO.Compression;

[RequireComponent(typeof(BoxCollider))]
public class MysteryLandMapItem : MonoBehaviour
{
	public int pointId;

	[HideInInspector]
	public MysteryLandPathTemplateVO pathVO;
}
