/// <summary>
/// Story lineup: five hero and equipment pairs, plus two inscribed attributes. Hero IDs are strings
/// and equipment IDs are ints.
/// </summary>
[System.Serializable]
public class StoryTemplateVO {
	/** id */
	public int ID;
	/** 名字语言id */
	public string storyNameID;
	/** 英雄id1 */
	public string heroID1;
	/** 装备id */
	public int equipID1;
	/** 英雄id2 */
	public string heroID2;
	/** 装备id */
	public int equipID2;
	/** 英雄id3 */
	public string heroID3;
	/** 装备id */
	public int equipID3;
	/** 英雄id4 */
	public string heroID4;
	/** 装备id */
	public int equipID4;
	/** 英雄id5 */
	public string heroID5;
	/** 装备id */
	public int equipID5;
	/** 铭刻属性1 */
	public int attribute1;
	/** 铭刻属性加成1 */
	public int attributeNum1;
	/** 铭刻属性2 */
	public int attribute2;
	/** 铭刻属性加成2 */
	public int attributeNum2;
	/** 剧情tips */
	public string storyTipsID;
}
