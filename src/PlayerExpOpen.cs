/// <summary>
/// Holds up to three feature-unlock notices, each with a title, text, icon and unlock level. The
/// levels are strings.
/// </summary>
[System.Serializable]
public class PlayerExpOpen {
	public int ID;
	/** 功能权限开启标题1 */
	public string opentitle1;
	/** 功能权限开启标题2 */
	public string opentitle2;
	/** 功能权限开启标题3 */
	public string opentitle3;
	/** 功能权限开启描述1 */
	public string opentxt1;
	/** 功能权限开启描述2 */
	public string opentxt2;
	/** 功能权限开启描述3 */
	public string opentxt3;
	/** 功能权限开启图片1 */
	public int openicon1;
	/** 功能权限开启图片2 */
	public int openicon2;
	/** 功能权限开启图片3 */
	public int openicon3;
	/** 开启等级1 */
	public string openlv1;
	/** 开启等级2 */
	public string openlv2;
	/** 开启等级3 */
	public string openlv3;
}
