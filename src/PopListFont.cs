/// <summary>
/// 界面上下拉列表所用的动态字体：界面打开时字体没加载则按 dynamicfontName 加载后设给 poplist
/// </summary>
[System.Serializable]
public class PopListFont
{
    public UIPopupList poplist;
    public string dynamicfontName;
}
