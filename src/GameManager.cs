/// <summary>
/// The game's manager, reduced to what the ads layer uses: the save system.
/// </summary>
public class GameManager
{
    public static SaveSystem saveSystem = new SaveSystem(SaveSystem.DefaultPath);
}
