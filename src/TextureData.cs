/*
 * Serializable texture record: ID, name, a bWhole flag and float x, y, w, h.
 */
using UnityEngine;

[System.Serializable]
public class TextureData {
	public int textureID;
	public string textureName;
	public bool bWhole;
	public float x;
	public float y;
	public float w;
	public float h;
}
