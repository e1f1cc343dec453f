/*
 * Looks up luckyRefreshTemplateVO rows by their refreshNum field, so the id passed to
 * GetTemplateVO or CheckHasID is a refreshNum value. Init copies the filled array into the shared
 * dictionary and registers the instance that lazy rebuilds use.
 */
using System.Collections.Generic;
using UnityEngine;
public class luckyRefreshTemplateVODataCenter : StaticDataCenterBase {
	public luckyRefreshTemplateVO[] array;
	public static luckyRefreshTemplateVODataCenter instance;
	private static Dictionary<int, luckyRefreshTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new luckyRefreshTemplateVO[arrayNum];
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
			dict = new Dictionary<int, luckyRefreshTemplateVO>();
		} else {
			dict.Clear();
		}
		foreach (luckyRefreshTemplateVO vo in array){
			// For rows with refreshNum 1, 2, 2, the dictionary ends with two entries and one error
			// is logged.
			if(dict.ContainsKey(vo.refreshNum)){
				Debug.LogError("luckyRefreshTemplateVO 出现重复的ID " + vo.refreshNum);
			} else {
				dict.Add(vo.refreshNum, vo);
			}
		}
	}
	
	
	public static luckyRefreshTemplateVO GetTemplateVO(int id, bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in luckyRefreshTemplateVO");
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
	
	public static void AddTemplateVO(int id,luckyRefreshTemplateVO dataVO)
	{
		if(dict == null && instance != null){
			instance.Init();
		}
		// The row is stored under the id argument, which need not match its own refreshNum.
		if(dict != null && !CheckHasID(id))
		{
			dict.Add(id,dataVO);
		}
	}
}
