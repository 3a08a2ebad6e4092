/// <summary>
/// Boss customization slot; the member name is the clip name, none for an empty slot.
/// </summary>
public enum HatID
{
	none,
	Cap
}
