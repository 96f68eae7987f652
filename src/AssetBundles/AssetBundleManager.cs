namespace AssetBundles
{
    /// <summary>
    /// 旧的资源包管理名字：更新下载的目录与 AssetBundleManagerNew 读取的目录是同一个
    /// </summary>
    public static class AssetBundleManager
    {
        public const string ABDir = AssetBundleManagerNew.AssetBundleDir;
    }
}
