/*
 * Indexes heroExpTemplateVO rows by their lv field, so GetTemplateVO's id argument is a level
 * value here. Init builds the static dictionary from the filled array; later calls read it, and a
 * lookup after Clear triggers a rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
public class heroExpTemplateVODataCenter : StaticDataCenterBase {
	public heroExpTemplateVO[] array;
	public static heroExpTemplateVODataCenter instance;
	private static Dictionary<int, heroExpTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new heroExpTemplateVO[arrayNum];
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
			dict = new Dictionary<int, heroExpTemplateVO>();
		} else {
			dict.Clear();
		}
		foreach (heroExpTemplateVO vo in array){
			// For two rows with the same lv, the first wins and the later one only produces an
			// error log.
			if(dict.ContainsKey(vo.lv)){
				Debug.LogError("heroExpTemplateVO 出现重复的ID " + vo.lv);
			} else {
				dict.Add(vo.lv, vo);
			}
		}
	}
	
	
	public static heroExpTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if(instance == null){
			return null;
		}
		if(dict == null){
			instance.Init();
		}
		// Example: with rows for lv 1 to 3, GetTemplateVO(4) logs an error and returns null.
		if(dict.ContainsKey(id)){
			return dict[id];
		}
		if (must) {
			Debug.LogError("Id=" + id + " isn't found in heroExpTemplateVO");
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
	
	public static void AddTemplateVO(int id,heroExpTemplateVO dataVO)
	{
		if(dict == null && instance != null){
			instance.Init();
		}
		if(dict != null && !CheckHasID(id))
		{
			dict.Add(id,dataVO);
		}
	}
}
