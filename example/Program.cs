// The host's part, which Unity plays in the game: builds what the scenes would hold, makes the frames and prints
// what each part shows. The tests build the same objects through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine;
using UnityEngine;

public static class Program
{
	public static void Main (string [] args)
	{
		// The first argument, when given, is the picture address; otherwise the picture is a file
		// URI for profile.png beside the program.
		string pictureUrl = args.Length > 0 ? args [0] : new Uri (Path.Combine (AppContext.BaseDirectory, "profile.png")).AbsoluteUri;

		Console.WriteLine ("== Big win");
		BigWin win = MakeBigWin ();
		win.OnMusicPlayed += length => Console.WriteLine ("music plays for " + length + " s");
		win.OnShakeScreen += () => Console.WriteLine ("the screen shakes");
		// One watcher serves the whole run, so its record of which sprites are shown carries over
		// from one win to the next.
		Action watch = Watch (win, Console.WriteLine);
		foreach (BigWinType type in Enum.GetValues (typeof (BigWinType))) {
			Console.WriteLine ("-- " + type);
			win.FireBigWin (6, type, () => Console.WriteLine ("hit"));
			// Seven seconds of frames, about 210, with the watcher called after each one, before
			// the next kind fires.
			Run (7, watch);
		}
		Console.WriteLine ("-- EpicWin, cancelled after 2 s");
		win.FireBigWin (6, BigWinType.EpicWin, () => Console.WriteLine ("hit"));
		Run (2, watch);
		win.CancelBigWin ();
		// Five more seconds after the cancel, so any sprite the win still turned on or off would
		// be printed.
		Run (5, watch);
		win.RaiseShake ();

		Console.WriteLine ("== Facebook cells");
		FBFriendCell friend = MakeFriendCell ();
		friend.Checkbox.IsOn = true;
		friend.Populate (new FBUser { Name = "Ann Lee", FirstName = "Ann", ImageUrl = pictureUrl });
		// A tenth of a second, about three frames, lets the cell's Start and any coroutine it
		// began run before the print.
		Run (0.1f, null);
		Console.WriteLine ("friend cell: " + friend.Name.text + ", picture " + Picture (friend.Image) + ", checked: " + friend.IsChecked ());
		FBGiftCell gift = MakeGiftCell ();
		Action <FBGiftCell> accept = cell => Console.WriteLine ("accepted the gift from " + cell.Request.From);
		Action <FBGiftCell> delete = cell => Console.WriteLine ("deleted the gift from " + cell.Request.From);
		gift.Populate (new FBRequest { From = "ann" }, friend.User, accept, delete);
		Run (0.1f, null);
		Console.WriteLine ("gift cell: " + gift.Name.text + ", picture " + Picture (gift.Image));
		gift.AcceptButton.Click ();
		gift.DeleteButton.Click ();
		// With no user the cell writes a text without a name, as the tests check.
		gift.Populate (new FBRequest { From = "stranger" }, null, accept, delete);
		Console.WriteLine ("gift cell: " + gift.Name.text);

		// The first read of UserManager.Instance loads the saved user, or makes and saves a new
		// one at level 1.
		Console.WriteLine ("== Lobby map, user level " + UserManager.Instance.User.Level.LevelNum);
		List <MapDot> dots = Enumerable.Range (1, 10).Select (MakeMapDot).ToList ();
		// Six seconds of frames pass before the pins' sprite names are read; no per-frame callback
		// is needed.
		Run (6, null);
		dots.ForEach (dot => Console.WriteLine ("pin " + dot.Level + (dot.GetComponent <tk2dSprite> ().SpriteName == "lobby_pin_light" ? " lights" : " stays dark")));

		Console.WriteLine ("== Platform settings");
		Console.WriteLine ("packages: " + string.Join (", ", PlatformConstants.GetPackageNames ()));
		Console.WriteLine ("Adjust app token: " + PlatformConstants.GetConfig <AdjustConfig> ().AppToken);
		Console.WriteLine ("notification: " + string.Format (GameStrings.RetentionIncentiveTitle, PlatformConstants.RetentionIncentives [0].Credits));
	}

	public static T Make <T> (string name) where T : Component, new ()
	{
		// In this host a new GameObject already holds a Transform, and AddComponent calls Awake at
		// once, while Start waits for the next frame.
		return new GameObject (name).AddComponent <T> ();
	}

	public static BigWin MakeBigWin ()
	{
		BigWin win = Make <BigWin> ("BigWin");
		win.Big = Make <tk2dSprite> ("Big");
		win.Mega = Make <tk2dSprite> ("Mega");
		win.Epic = Make <tk2dSprite> ("Epic");
		win.FiveOfAKind = Make <tk2dSprite> ("FiveOfAKind");
		win.WinningText = Make <tk2dTextMesh> ("WinningText");
		win.BigAudio = Clips ("big");
		win.MegaAudio = Clips ("mega");
		win.EpicAudio = Clips ("epic");
		win.FiveOfAKindAudio = Clips ("five_of_a_kind");
		win.CancelBigWin (); // the sprites hidden, as the scene holds them
		return win;
	}

	static List <AudioClip> Clips (string name)
	{
		// Two clips per set, 1 s and 1.5 s long, so a random pick gives either length.
		return new List <AudioClip> { new AudioClip { name = name + "_1", length = 1 }, new AudioClip { name = name + "_2", length = 1.5f } };
	}

	// What the frames are to call: says each time one of the win's sprites shows or goes.
	public static Action Watch (BigWin win, Action <string> say)
	{
		// shown starts all false, matching the hidden sprites MakeBigWin leaves, and keeps the
		// last state seen. Only a change is said, so a sprite that turns active prints one "shows"
		// and nothing more until it goes.
		tk2dSprite [] sprites = { win.Big, win.Mega, win.Epic, win.FiveOfAKind };
		bool [] shown = new bool [sprites.Length];
		return () => {
			for (int i = 0; i < sprites.Length; i++) {
				if (sprites [i].gameObject.activeSelf != shown [i]) {
					shown [i] = !shown [i];
					say (sprites [i].name + (shown [i] ? " shows" : " goes"));
				}
			}
		};
	}

	public static FBFriendCell MakeFriendCell ()
	{
		FBFriendCell cell = Make <FBFriendCell> ("FBFriendCell");
		cell.Image = Make <tk2dSprite> ("Image");
		cell.Name = Make <tk2dTextMesh> ("Name");
		cell.Checkbox = Make <tk2dUIToggleButton> ("Checkbox");
		return cell;
	}

	public static FBGiftCell MakeGiftCell ()
	{
		FBGiftCell cell = Make <FBGiftCell> ("FBGiftCell");
		cell.Image = Make <tk2dSprite> ("Image");
		cell.Name = Make <tk2dTextMesh> ("Name");
		cell.AcceptButton = Make <tk2dUIItem> ("Accept");
		cell.DeleteButton = Make <tk2dUIItem> ("Delete");
		return cell;
	}

	public static MapDot MakeMapDot (int level)
	{
		MapDot dot = Make <MapDot> ("MapDot");
		dot.gameObject.AddComponent <tk2dSprite> ();
		dot.Level = level;
		return dot;
	}

	public static string Picture (tk2dSprite sprite)
	{
		// A sprite counts as showing its picture once its renderer's material has a texture.
		return sprite.GetComponent <Renderer> ().material.mainTexture != null ? "shown" : "not shown";
	}

	// Unity's frames, at 30 a second.
	public static void Run (float seconds, Action onFrame)
	{
		// The loop counts up in steps of 1/30 s, so 7 s makes about 210 frames; float rounding can
		// add one.
		for (float time = 0; time < seconds; time += 1 / 30f) {
			Time.Step (1 / 30f);
			if (onFrame != null) {
				onFrame ();
			}
		}
	}
}
