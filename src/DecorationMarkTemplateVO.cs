/*
 * Serializable record pairing an int instanceID with a string assetBundleName, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class DecorationMarkTemplateVO
{
	public int instanceID;
	public string assetBundleName;

}
