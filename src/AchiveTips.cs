/// <summary>
/// Extends Achivedata with a single extra string field, FromTips.
/// </summary>
public class AchiveTips : Achivedata
{
	public string FromTips;
}
