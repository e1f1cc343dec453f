/*
 * Static index of mesCountTemplateVO rows keyed by ID. Data flows from the loader into the array
 * from CreateArray, into the dictionary in Init, and out through GetTemplateVO; CheckHasID and
 * AddTemplateVO work on the same dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
public class mesCountTemplateVODataCenter : StaticDataCenterBase {
	public mesCountTemplateVO[] array;
	public static mesCountTemplateVODataCenter instance;
	private static Dictionary<int, mesCountTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new mesCountTemplateVO[arrayNum];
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
		// Set before the build so lazy rebuilds in the static methods can reach this object's
		// array.
		instance = this;
		if(dict == null){
			dict = new Dictionary<int, mesCountTemplateVO>();
		} else {
			dict.Clear();
		}
		foreach (mesCountTemplateVO vo in array){
			if(dict.ContainsKey(vo.ID)){
				Debug.LogError("mesCountTemplateVO 出现重复的ID " + vo.ID);
			} else {
				dict.Add(vo.ID, vo);
			}
		}
	}
	
	
	public static mesCountTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if(instance == null){
			return null;
		}
		if(dict == null){
			instance.Init();
		}
		if(dict.ContainsKey(id)){
			return dict[id];
		}
		if (must) {
			Debug.LogError("Id=" + id + " isn't found in mesCountTemplateVO");
		}
		return null;
	}
	
	public static bool CheckHasID(int id)
	{
		if(instance == null){
			return false;
		}
		if(dict == null){
			return false;
		}
		if(dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}
	
	public static void AddTemplateVO(int id,mesCountTemplateVO dataVO)
	{
		if(dict == null && instance != null){
			instance.Init();
		}
		// Adding succeeds only once an index exists and the id is new.
		if(dict != null && !CheckHasID(id))
		{
			dict.Add(id,dataVO);
		}
	}
}
