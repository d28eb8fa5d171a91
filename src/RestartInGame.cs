/// <summary>
/// Set while the not-enough-coins dialog is open or the player went from it to the store.
/// </summary>
public class RestartInGame
{
	public static bool isStore;
}
