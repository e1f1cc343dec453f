/// <summary>
/// 资源信息类
/// </summary>
using System;
using UnityEngine;

/// <summary>
/// One row of the resource sheet: a file's folder, local name, checksum name, size and location.
/// </summary>
public class AssetSheetOneLine
{
    #region public enum
    /// <summary>
    /// Persistent makes the loader read the out-of-package path first; any other value uses the
    /// streaming path first.
    /// </summary>
    public enum LoadArea
    {
        Package,    // 初始
        Persistent  // Res
    }

    #endregion
    // 路径
    public string path;
    // 文件名
    public string fileName;
    // 文件md5名字
    public string md5;
    // 文件大小
    public Int32 size;

    public LoadArea loadType;

    public AssetSheetOneLine()
    {
        this.path = string.Empty;
        this.fileName = string.Empty;
        this.md5 = string.Empty;
        this.size = 0;
        this.loadType = LoadArea.Package;
    }

    /// <summary>
    /// The local file location.
    /// </summary>
    public string GetFullPath()
    {
        return path + fileName;
    }

    /// <summary>
    /// The server location, which uses the checksum name in place of the file name.
    /// </summary>
    public string GetDownLoadMd5Path()
    {
        return path + md5;
    }
}
