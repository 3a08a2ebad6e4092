/// <summary>
/// Languages the game is translated into.
/// </summary>
public enum Language
{
	EN,
	ZH,
	TW,
	JA,
	KO,
	FR,
	IT,
	DE,
	ES,
	NO,
	SE,
	DK,
	TR,
	RU,
	NL
}
