/// <summary>
/// The tabs of the main menu.
/// </summary>
public enum HUDTab
{
	WEAPONS,
	BOSSES,
	STAGES
}
