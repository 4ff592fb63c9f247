using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine;
using UnityEngine;
using Xunit;

// The stand-in's clock is shared.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class BigWinTests
{
	[Theory]
	[InlineData (BigWinType.MegaWin, "Big shows,hit,Mega shows,hit,Big goes,Mega goes")]
	[InlineData (BigWinType.EpicWin, "Big shows,hit,Mega shows,hit,Big goes,Epic shows,hit,Mega goes,Epic goes")]
	[InlineData (BigWinType.FiveOfAKind, "FiveOfAKind shows,hit,FiveOfAKind goes")]
	public void DropsItsSpritesInOrderAndClearsTheLast (BigWinType type, string expected)
	{
		BigWin win = Program.MakeBigWin ();
		List <string> said = new List <string> ();
		win.OnMusicPlayed += length => said.Add ("music " + length);
		win.FireBigWin (6, type, () => said.Add ("hit"));
		// The watcher writes into the same list as the hit callback, so the expected string
		// interleaves sprite changes and hits in the order they happened.
		Program.Run (7, Program.Watch (win, said.Add));

		// Every kind but FiveOfAKind must report music lasting 5 before anything else.
		Assert.Equal (type == BigWinType.FiveOfAKind ? expected : "music 5," + expected, string.Join (",", said));
	}

	[Fact]
	public void CancelHidesAllAndStopsTheAnimation ()
	{
		BigWin win = Program.MakeBigWin ();
		win.FireBigWin (6, BigWinType.EpicWin, null);
		// One second into the animation; a further second after the cancel gives a still-running
		// animation time to turn a sprite back on.
		Program.Run (1, null);
		win.CancelBigWin ();
		Program.Run (1, null);

		Assert.DoesNotContain (new [] { win.Big, win.Mega, win.Epic, win.FiveOfAKind }, sprite => sprite.gameObject.activeSelf);
	}

	[Fact]
	public void RaiseShakeShakesTheScreen ()
	{
		BigWin win = Program.MakeBigWin ();
		bool shaken = false;
		win.OnShakeScreen += () => shaken = true;
		win.RaiseShake ();

		Assert.True (shaken);
	}
}

public class FacebookCellTests
{
	[Fact]
	public void FriendCellShowsTheNameAndThePicture ()
	{
		string picture = Path.GetTempFileName ();
		File.WriteAllBytes (picture, new byte [] { 1, 2, 3 });
		FBFriendCell cell = Program.MakeFriendCell ();
		cell.Populate (new FBUser { Name = "Ann Lee", ImageUrl = new Uri (picture).AbsoluteUri });
		Program.Run (0.1f, null);

		Assert.Equal ("Ann Lee", cell.Name.text);
		Assert.IsType <Texture2D> (cell.Image.GetComponent <Renderer> ().material.mainTexture);
		// The UVs must cover the whole texture, one per corner.
		Assert.Equal (new [] { new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (0, 1), new Vector2 (1, 1) },
			cell.Image.GetComponent <MeshFilter> ().sharedMesh.uv);
	}

	[Fact]
	public void FriendCellKeepsItsMaterialWhenNoPictureComes ()
	{
		FBFriendCell cell = Program.MakeFriendCell ();
		Material material = cell.Image.GetComponent <Renderer> ().material;
		Texture before = material.mainTexture = new Texture2D ();
		// The missing file leaves WWW with no bytes and no texture, so the material must keep the
		// texture set before.
		cell.Populate (new FBUser { Name = "Ann Lee", ImageUrl = new Uri (Path.Combine (Path.GetTempPath (), "missing.png")).AbsoluteUri });
		Program.Run (0.1f, null);

		Assert.Same (before, material.mainTexture);
	}

	[Fact]
	public void FriendCellIsCheckedWithItsCheckbox ()
	{
		FBFriendCell cell = Program.MakeFriendCell ();
		cell.Checkbox.IsOn = true;
		Assert.True (cell.IsChecked ());
		cell.Checkbox.IsOn = false;
		Assert.False (cell.IsChecked ());
		// A cell with no checkbox counts as unchecked.
		cell.Checkbox = null;
		Assert.False (cell.IsChecked ());
	}

	[Fact]
	public void GiftCellNamesTheSenderAndCallsBackUntilDisposed ()
	{
		FBGiftCell cell = Program.MakeGiftCell ();
		List <string> calls = new List <string> ();
		cell.Populate (new FBRequest { From = "ann" }, new FBUser { FirstName = "Ann" },
			c => calls.Add ("accept " + c.Request.From), c => calls.Add ("delete " + c.Request.From));
		Program.Run (0.1f, null);
		Assert.Equal ("Ann sent you a gift.", cell.Name.text);
		cell.AcceptButton.Click ();
		cell.DeleteButton.Click ();
		Assert.Equal (new [] { "accept ann", "delete ann" }, calls);

		// A null user switches the text to the nameless wording.
		cell.Populate (new FBRequest { From = "bob" }, null, c => calls.Add ("accept"), c => calls.Add ("delete"));
		Assert.Equal ("A friend sent you a gift.", cell.Name.text);
		// Each button lives on its own GameObject, made by Make, so it still clicks after the
		// cell's object is destroyed. The count must stay at 2, so neither the old callbacks nor
		// the new ones may run once the cell is gone.
		UnityEngine.Object.Destroy (cell.gameObject);
		cell.AcceptButton.Click ();
		cell.DeleteButton.Click ();
		Assert.Equal (2, calls.Count);
	}
}

public class UserTests
{
	static User Saved ()
	{
		// Reads the first persistence back directly, to see what was actually saved.
		return PlatformConstants.Persistence [0].Load ();
	}

	[Fact]
	public void MapPinsLightUpToTheUsersLevel ()
	{
		// Sets the level on the shared user, so pins 1 to 7 light and pin 8 stays dark.
		UserManager.Instance.User.Level.LevelNum = 7;
		List <MapDot> dots = Enumerable.Range (1, 8).Select (Program.MakeMapDot).ToList ();
		Program.Run (6, null);

		Assert.Equal (new [] { true, true, true, true, true, true, true, false },
			dots.Select (dot => dot.GetComponent <tk2dSprite> ().SpriteName == "lobby_pin_light"));
	}

	[Fact]
	public void FirstStartSavesANewUser ()
	{
		// Removes user.xml from the persistent data path before Load runs.
		File.Delete (Path.Combine (Application.persistentDataPath, "user.xml"));
		UserManager.Instance.Load ();

		Assert.Equal (1, Saved ().Level.LevelNum);
		Assert.Equal (PlatformConstants.StartingCredits, Saved ().Credits);
	}

	[Fact]
	public void UserOfAnOlderVersionIsMigratedAndSaved ()
	{
		// A user saved as 1.1.0 differs from the current version, so Load migrates it, stamps
		// 1.2.0 and saves it again, keeping level 4.
		PlatformConstants.Persistence [0].Save (new User { Level = new Level { LevelNum = 4 }, Credits = 5, GameVersion = "1.1.0" });
		UserManager.Instance.Load ();

		Assert.Equal ("1.2.0", Saved ().GameVersion);
		Assert.Equal (4, UserManager.Instance.User.Level.LevelNum);
	}
}

public class PlatformConstantsTests
{
	[Fact]
	public void GetConfigHandsOutTheRegisteredConfig ()
	{
		Assert.Equal ("YOUR_ADJUST_APP_TOKEN", PlatformConstants.GetConfig <AdjustConfig> ().AppToken);
		// A type that was never registered gives null.
		Assert.Null (PlatformConstants.GetConfig <Sale> ());
	}

	[Fact]
	public void GetPackageNamesListsTheStoreIds ()
	{
		Assert.Equal (6, PlatformConstants.GetPackageNames ().Length);
		// Six store packages, read in their registered order.
		Assert.Equal ("st_credits_200000000_9999", PlatformConstants.GetPackageNames () [0]);
	}
}
