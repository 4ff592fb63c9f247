using System.Linq;

namespace Engine
{
	public class UserManager
	{
		private static UserManager instance;

		public static UserManager Instance {
			get {
				if (instance == null) {
					instance = new UserManager ();
					instance.Load ();
				}
				return instance;
			}
		}

		public User User {
			get;
			private set;
		}

		// A new user when none is saved, a migrated one when it was saved by another game version; either is saved.
		public void Load ()
		{
			// Stores are tried in order, and the first one that holds a user wins.
			User = PlatformConstants.Persistence.Select (p => p.Load ()).FirstOrDefault (u => u != null);
			if (User == null) {
				User = new User {
					Level = new Level { LevelNum = 1 },
					Credits = PlatformConstants.StartingCredits,
					GameVersion = PlatformConstants.GAME_VERSION
				};
			}
			else if (User.GameVersion != PlatformConstants.GAME_VERSION) {
				Migration.Migrate (User.GameVersion, PlatformConstants.GAME_VERSION, User);
				// Migrate gets the old version first, and only then is the user stamped with the
				// current one.
				User.GameVersion = PlatformConstants.GAME_VERSION;
			}
			else {
				// An up-to-date user is not written back.
				return;
			}
			foreach (IPersistence persistence in PlatformConstants.Persistence) {
				persistence.Save (User);
			}
		}
	}
}
