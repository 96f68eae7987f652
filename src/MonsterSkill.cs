/*
 * Defines monster AI condition data: a condition type, one enum parameter and one int, stored
 * together by AiConditionInfo.
 */
using LitJson;

/// <summary>
/// 怪物ai的参数
/// </summary>
public enum eMonsterAiParam
{
	/// <summary>
	/// Values are set explicitly with gaps, so casting an unlisted int gives an unnamed value.
	/// </summary>
	ePri8Boss   = 8,
	ePri9Boss   = 9,
	ePri11Boss  = 11,
	ePri12Boss  = 12,
	ePri20Boss  = 20,
	ePri21Boss	= 21,
	ePri22Boss  = 22,

}

/// <summary>
/// ai判定条件类型
/// </summary>
public enum eAiConditionType
{
	hpLessThan,
	facdis,
};

/// <summary>
/// 怪物ai判定条件
/// </summary>
public class AiConditionInfo
{
	public eAiConditionType type_;
	public eMonsterAiParam param1_;
	public int param2_;

	private AiConditionInfo() { }
	public AiConditionInfo(eAiConditionType type, eMonsterAiParam param1, int param2)
	{
		type_ = type;
		param1_ = param1;
		param2_ = param2;
	}
}
