/// <summary>
/// Values put into a localized text in place of its patterns.
/// </summary>
public class FixedValues
{
	public string[] Values;
}
