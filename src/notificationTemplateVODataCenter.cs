/*
 * Indexes notificationTemplateVO rows by their Id field for static lookup. CreateArray sizes the
 * array the loader fills, Init registers the instance and builds the dictionary, and
 * GetTemplateVO, CheckHasID and AddTemplateVO work on that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
public class notificationTemplateVODataCenter : StaticDataCenterBase {
	public notificationTemplateVO[] array;
	public static notificationTemplateVODataCenter instance;
	private static Dictionary<int, notificationTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new notificationTemplateVO[arrayNum];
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
			dict = new Dictionary<int, notificationTemplateVO>();
		} else {
			dict.Clear();
		}
		foreach (notificationTemplateVO vo in array){
			if(dict.ContainsKey(vo.Id)){
				Debug.LogError("notificationTemplateVO 出现重复的ID " + vo.Id);
			} else {
				dict.Add(vo.Id, vo);
			}
		}
	}
	
	
	public static notificationTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if(instance == null){
			return null;
		}
		// A null dictionary after Clear is rebuilt here from instance.array before the lookup.
		if(dict == null){
			instance.Init();
		}
		if(dict.ContainsKey(id)){
			return dict[id];
		}
		if (must) {
			Debug.LogError("Id=" + id + " isn't found in notificationTemplateVO");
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
	
	public static void AddTemplateVO(int id,notificationTemplateVO dataVO)
	{
		if(dict == null && instance != null){
			instance.Init();
		}
		// An id already present leaves the existing row and reports nothing.
		if(dict != null && !CheckHasID(id))
		{
			dict.Add(id,dataVO);
		}
	}
}
