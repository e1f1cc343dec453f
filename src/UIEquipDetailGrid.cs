/*
 * Stacks the active entries of itemArray downward from y 0 by their per-index heights and fits
 * each BoxCollider to that height.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIEquipDetailGrid : MonoBehaviour {
	public Transform[] itemArray;
	public float[] heightArray;

	public void UpdateGrid(){
		if(itemArray==null||heightArray==null)
		{
			return;
		}
		float curHeight = 0;
		for (int i = 0; i < itemArray.Length; i++) {
			Transform tran = itemArray[i];
			if(tran==null||!tran.gameObject.activeSelf)
			{
				continue;
			}
			Vector3 vec3 = tran.localPosition;
			float height = i<heightArray.Length?heightArray[i]:0;
			vec3.y = curHeight;
			tran.localPosition = vec3;

			curHeight -= height;
			BoxCollider box = tran.GetComponent<BoxCollider>();

			if(box!=null){
				vec3 = box.size;
				vec3.y = height;
				box.size = vec3;
				vec3 = box.center;
				// With heights 100 and 50, the items sit at 0 and -100. The first collider gets
				// height 100 and center -50, so it spans downward from the item's origin.
				vec3.y = -0.5f*height;
				box.center = vec3;
			}
		}
	}
}
