/// <summary>
/// 成就加成的一条属性描述（Achivedata.atts 的元素）
/// </summary>
public class ArrDescr
{
}
