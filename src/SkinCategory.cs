/// <summary>
/// Group a weapon skin is listed under.
/// </summary>
public enum SkinCategory
{
	Basic,
	Pattern,
	Metal,
	Special
}
