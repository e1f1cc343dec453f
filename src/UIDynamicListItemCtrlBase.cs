/*
 * Base for dynamic-list items, whose SetData only logs the index by default.
 */
using UnityEngine;

public class UIDynamicListItemCtrlBase : MonoBehaviour {

	public virtual void SetData(int index, object dataList){
		
		Debug.Log ("UIDynamicListItemCtrlBase.SetData: "+index);
	}
	
}
