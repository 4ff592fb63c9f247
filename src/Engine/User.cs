/*
 * Saved player state: the level, the credit balance and the game version that wrote it.
 */
namespace Engine
{
	public class User
	{
		public Level Level;
		public double Credits;
		public string GameVersion;
	}

	public class Level
	{
		public int LevelNum;
	}
}
