/*
 * Builds a static lookup from int keys to dailytaskTemplateVO rows: CreateArray sizes the array
 * that the loader fills, Init indexes it by each row's id, and the static getters serve lookups
 * from that index. Clear drops the index, and the next GetTemplateVO or AddTemplateVO rebuilds it
 * from the same array.
 */
using System.Collections.Generic;
using UnityEngine;
public class dailytaskTemplateVODataCenter : StaticDataCenterBase {
	public dailytaskTemplateVO[] array;
	public static dailytaskTemplateVODataCenter instance;
	private static Dictionary<int, dailytaskTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new dailytaskTemplateVO[arrayNum];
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
			dict = new Dictionary<int, dailytaskTemplateVO>();
		} else {
			dict.Clear();
		}
		// Duplicate ids keep the first row; with two rows of id 7, the second is only logged.
		foreach (dailytaskTemplateVO vo in array){
			if(dict.ContainsKey(vo.id)){
				Debug.LogError("dailytaskTemplateVO 出现重复的ID " + vo.id);
			} else {
				dict.Add(vo.id, vo);
			}
		}
	}
	
	
	public static dailytaskTemplateVO GetTemplateVO(int id, bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in dailytaskTemplateVO");
		}
		return null;
	}
	
	public static bool CheckHasID(int id)
	{
		if(instance == null){
			return false;
		}
		// Unlike GetTemplateVO, this does not rebuild a cleared index, so it reports false until
		// Init runs again.
		if(dict == null){
			return false;
		}
		if(dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}
	
	public static void AddTemplateVO(int id,dailytaskTemplateVO dataVO)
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
