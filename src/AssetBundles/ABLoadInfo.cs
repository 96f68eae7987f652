namespace AssetBundles
{
    /// <summary>
    /// AssetBundleManagerNew 的一次加载请求：从哪个 bundle 取哪个资源，取到后是否实例化
    /// </summary>
    public class ABLoadInfo : ABInfo
    {
        /// <summary>bundle 相对路径（如 ui/loginpanel.prefab.unity3d）</summary>
        public string bundleName;
        /// <summary>bundle 内的资源名</summary>
        public string assetName;
        public AssetType type;
        /// <summary>为 true 时不实例化，objInst 是资源本身</summary>
        public bool disableInst;
        /// <summary>为 true 时 bundle 保持加载（多处共用），否则取出资源后卸载</summary>
        public bool isPublicObj;
        /// <summary>切换地图时释放</summary>
        public bool isMapRelevant;
        /// <summary>缺少资源时给空白占位（美术资源）</summary>
        public System.Type placeholderType;

        public ABLoadInfo(string bundleName, string assetName, AssetType type)
        {
            this.bundleName = bundleName;
            this.assetName = assetName;
            this.name = assetName;
            this.type = type;
        }
    }
}
