/// <summary>
/// Music tracks that SoundManager loads once.
/// </summary>
public enum MusicEnum
{
	MainTheme
}
