/*
 * Indexes giftTemplateVO rows by giftID into a static dictionary shared by all callers, with
 * instance pointing at whichever object last ran Init.
 */
using System.Collections.Generic;
using UnityEngine;
public class giftTemplateVODataCenter : StaticDataCenterBase {
	public giftTemplateVO[] array;
	public static giftTemplateVODataCenter instance;
	private static Dictionary<int, giftTemplateVO> dict;
	
	public override object[] CreateArray(int arrayNum){
		array = new giftTemplateVO[arrayNum];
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
			dict = new Dictionary<int, giftTemplateVO>();
		} else {
			// Reusing the dictionary means a second Init replaces every entry rather than merging
			// with the previous ones.
			dict.Clear();
		}
		foreach (giftTemplateVO vo in array){
			if(dict.ContainsKey(vo.giftID)){
				Debug.LogError("giftTemplateVO 出现重复的ID " + vo.giftID);
			} else {
				dict.Add(vo.giftID, vo);
			}
		}
	}
	
	
	public static giftTemplateVO GetTemplateVO(int id, bool must = true)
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
		// Passing must as false turns a miss into a silent null, for callers that treat an absent
		// id as normal.
		if (must) {
			Debug.LogError("Id=" + id + " isn't found in giftTemplateVO");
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
	
	public static void AddTemplateVO(int id,giftTemplateVO dataVO)
	{
		if(dict == null && instance != null){
			instance.Init();
		}
		// The key is the id argument, not the row's giftID, and an id already present leaves the
		// existing row in place.
		if(dict != null && !CheckHasID(id))
		{
			dict.Add(id,dataVO);
		}
	}
}
