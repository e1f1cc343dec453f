using UnityEngine;

/// <summary>
/// 获取客户端文件信息的返回值
/// </summary>
public enum  EmClientSettingInfoReturnCode
{

	#region 获取版本文件返回值
	#region 客户端接到数据并返回处理指示码
	/// <summary>
	///  返回客户更新信息 返回数据体 可能的返回值
	/// </summary>
	/// <code>
	///  '网站名','服务器版本' 四个字段
	///  '网站名'是针对此次的请求服务器站点的反馈，这个81站，87站，89站。因为这些站点的域名可能会经常更换，所以用一个地址运输给客户端。
	/// </code>
	CLIENTCONFIG_SUCC=6400,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	/// <code>
	///  返回失败原因 结构见 res.CommonConfigError
	///  windows 弹框文件 mobile 弹框ui
	/// </code>
	CLIENTCONFIG_FAIL=6401,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_PASSPORTID_CANNOT_NULL=6402,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_HUMANID_CANNOT_NULL=6403,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_SDKENUM_CANNOT_NULL=6404,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_SERVERID_CANNOT_NULL=6405,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_GAMECODE_CANNOT_NULL=6406,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_SAFEMD5_CANNOT_NULL=6407,
	/// <summary>
	///  客户端返回数据失败
	/// </summary>
	CLIENTCONFIG_SAFEMD5_ERROE=6408,
	#endregion
	#endregion
}
