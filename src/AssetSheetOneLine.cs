using UnityEngine;

public class AssetSheetOneLine
{
    public enum LoadArea
    {
        Package,
        Persistent
    }

    /// <summary>
    /// 资源文件路径
    /// LoadArea = Package    : PersistPath = RootPath + "AssetBundles/" + Path + Name;
	/// LoadArea = Persistent		: PersistPath = PersistPath + "AssetBundles/" + Path + Name;
    ///
    /// 下载地址 = RootPath + "AssetBundles/" + Path + Md5;
    ///      RootPath为 AssetsBundlePath中的 GetOutPackageDownLoadPath函数获得
    /// </summary>
    public string path;

    /// <summary>
    /// 资源文件名字
    /// </summary>
    public string fileName;

    /// <summary>
    /// 资源文件md5值
    /// </summary>
    public string md5;

    /// <summary>
    /// 资源文件大小
    /// </summary>
    public int size;

    /// <summary>
    /// 资源文件添加方式
    /// </summary>
    public LoadArea loadType;
	
    /// <summary>
    /// Plain concatenation: path must end with a separator. For example, "ui/" + "a.unity3d" gives
    /// "ui/a.unity3d".
    /// </summary>
    public string GetFullPath()
    {
        return this.path + this.fileName;
    }

    /// <summary>
    /// Downloads use the md5 value as the file name in place of fileName.
    /// </summary>
    public string GetDownLoadMd5Path()
    {
        return this.path + this.md5;
    }

    /// <summary>
    /// New entries default to packaged files with empty strings and size 0.
    /// </summary>
    public AssetSheetOneLine()
    {
        this.path = string.Empty;
        this.fileName = string.Empty;
        this.md5 = string.Empty;
        this.size = 0;
        this.loadType = LoadArea.Package;
    }
}
