/*
 * Indexes keyWord entries by id for lookup through GetTemplateVO, building the static dictionary
 * in Init from the array that CreateArray allocates.
 */
using System.Collections.Generic;
using UnityEngine;
public class keyWordDataCenter : StaticDataCenterBase {
	public keyWord[] array;
	public static keyWordDataCenter instance;
	private static Dictionary<int, keyWord> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new keyWord[arrayNum];
		return array;
	}
	
	public override void Clear ()
	{
		if (dict != null) {
			dict.Clear ();
			dict = null;
		}
	}
	
	public override void Init(){
		instance = this;
		if(dict == null){
			dict = new Dictionary<int, keyWord>();
		} else {
			dict.Clear();
		}
		// Rows sharing an id keep the first one; later ones are only logged.
		foreach (keyWord vo in array){
			if(dict.ContainsKey(vo.id)){
				Debug.LogError("keyWord 出现重复的ID " + vo.id);
			} else {
				dict.Add(vo.id, vo);
			}
		}
	}
	
	
	public static keyWord GetTemplateVO(int id, bool must = true)
	{
		// A cleared index is rebuilt here from instance's array before the lookup.
		if(dict == null){
			instance.Init();
		}
		if(dict.ContainsKey(id)){
			return dict[id];
		}
		if (must) {
			Debug.LogError("Id=" + id + " isn't found in keyWord");
		}
		return null;
	}
}
