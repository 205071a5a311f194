/// <summary>
/// One for the whole run: carries the level chosen in LevelSelection into the "Level1" scene.
/// </summary>
public class GameManager
{
    public static readonly GameManager Instance = new GameManager();

    public int selected_Level;
}
