/*
 * Base for rolling-list items, whose SetData only logs the index unless a subclass overrides it.
 */
using UnityEngine;

public class UICirculationRollingListItemBase : MonoBehaviour {

	public virtual void SetData(int dataIndex, object dataList){
		
		Debug.LogFormat ("UICirculationRollingListItemBase.SetData: dataIndex = {0}", dataIndex);
	}
	
}
