// Home-screen quick actions (app icon shortcuts). This platform starts the game without one, so there is
// never a shortcut to act on.
public class QuickActionsHandler
{
	private static QuickActionsHandler instance;

	public static QuickActionsHandler Instance
	{
		get
		{
			if (instance == null)
				instance = new QuickActionsHandler();
			return instance;
		}
	}

	public void HandleShortcut()
	{
	}
}
