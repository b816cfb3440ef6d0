/// <summary>
/// Background tracks; values index AudioManager's MusicBackground.
/// </summary>
public enum AudioMusic
{
    Menu,
    GamePlay
}
