/*
 * Runs menu and game scenes, written here as JSON strings, through a text command script and
 * checks what they print. Scene, Button, Menu and Game build the scenes. Tap, Print and Clock
 * build command snippets. Seen, Heard and StillThenMoved filter the printed lines. Most tests pass
 * the scenes to Host.Play, with extra scenes given as name and JSON pairs for level loads.
 * WithPrefs instead writes files to a temporary folder and runs a Player directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-4 (menu, best time, ads, start screen), 20 and 21 (pause and options menus) and 24 (text size).</summary>
public class MenuTests
{
	/// <summary>
	/// Component entries merged into the menu's Ads object; Menu("") leaves that object with no
	/// components.
	/// </summary>
	const string Ads = """ "StartTheApp": {}, "PlayVideoAds": {} """;
	const string Help = """ "howMenu": "HowMenu", "playButton": "Play", "quitButton": "Quit", "soundHolder": "SoundHolder" """;
	const string Hud = """ "eatButton": "Eat", "appleCounter": "Apples", "flashlightButton": "Light", "joystick": "Joystick", "joystickRing": "Ring" """;
	const string Click = """ "soundEffectsHolder": "Sfx" """;
	/// <summary>
	/// The last word, Options, is left out of the HUD objects that Game builds, because Options is
	/// built as its own button.
	/// </summary>
	const string Controls = "Eat Apples Light Joystick Ring Options";
	/// <summary>
	/// VideoBox's localPosition while it has not slid, compared as printed text.
	/// </summary>
	const string Still = "(0.5, 0.5, 0.0)";
	/// <summary>
	/// Printing VideoBox's position serves as a clock of scaled time: while the value is still
	/// Still, less than 1 s of scaled time has passed.
	/// </summary>
	const string Clock = "print VideoBox Transform localPosition\n";

	static string Scene (int index, params string[] objects)
	{
		// For example, Scene(1, "a", "b") gives { "index": 1, "objects": [a,\nb] }.
		return "{ \"index\": " + index + ", \"objects\": [" + string.Join(",\n", objects) + "] }";
	}

	/// <summary>A GUITexture button a tenth of the screen big, centred at (x, y) × the screen, with its script.</summary>
	static string Button (string name, string x, string y, string script, string fields, string more = "")
	{
		// The summaries' pixel taps fit an 800 by 480 screen: position 0.5, 0.75 gives Play at
		// (400, 360).
		return $$"""{ "name": "{{name}}", "position": [{{x}}, {{y}}, 0], "scale": [0.1, 0.1, 1]{{more}}, "components": { "GUITexture": {}, "{{script}}": { {{fields}} } } }""";
	}

	/// <summary>The menu: Play at (400, 360), How at (400, 240), Quit at (400, 120), the help's OK at (200, 240) and the best time.</summary>
	static string Menu (string ads)
	{
		return Scene(0, """{ "name": "SoundHolder", "components": { "knappLjud": { "knappljud": "MenuClick" } } }""",
			"{ \"name\": \"Ads\", \"components\": { " + ads + " } }",
			Button("Play", "0.5", "0.75", "pressPlayButton", """ "quitButton": "Quit", "howButton": "How", "playButton": "Play", "loadingText": "Loading", "soundHolder": "SoundHolder" """),
			Button("How", "0.5", "0.5", "pressHowButton", Help),
			Button("Quit", "0.5", "0.25", "pressQuitButton", """ "soundHolder": "SoundHolder" """),
			"""{ "name": "HowMenu", "active": false }""",
			Button("Ok", "0.25", "0.5", "pressOkButton", Help, """, "parent": "HowMenu" """),
			"""{ "name": "Loading", "active": false }""",
			"""{ "name": "BestTime", "components": { "showBestTime": { "newTimeHoursOB": "Hours", "newTimeHours": "Hours", "newTimeMinutes": "Minutes", "newTimeSeconds": "Seconds" } } }""",
			"""{ "name": "Hours", "active": false, "components": { "GUIText": {} } }""",
			"""{ "name": "Minutes", "components": { "GUIText": {} } }""",
			"""{ "name": "Seconds", "components": { "GUIText": {} } }""");
	}

	/// <summary>The game's HUD (shown or not), the video box as a clock of scaled time, the quit menu's No (200, 240) and Yes (600, 240)
	/// ahead of the back key, Options at (400, 360) and its menu's OK at (400, 120).</summary>
	static string Game (bool shown, params string[] more)
	{
		// Turns "Eat Apples Light Joystick Ring" into one object each, all active or all inactive
		// according to shown.
		string hud = string.Join(", ", Controls.Split(' ').SkipLast(1).Select(n => "{ \"name\": \"" + n + "\", \"active\": " + (shown ? "true" : "false") + " }"));
		// Extra objects come first in the list, so a start screen passed in precedes the HUD.
		return Scene(1, more.Concat(new[] { hud,
			"""{ "name": "Sfx", "components": { "AudioSource": {}, "soundEffects": { "ButtonClick": "Click" }, "StopAllSound": {} } }""",
			"""{ "name": "VideoBox", "components": { "videoBox": {} } }""",
			"""{ "name": "QuitMenu", "active": false }""",
			Button("No", "0.25", "0.5", "pressNoButton", """ "quitGameMenu": "QuitMenu", "audioStop": "Sfx", "optionsButton": "Options", """ + Hud + "," + Click, """, "parent": "QuitMenu" """),
			Button("Yes", "0.75", "0.5", "pressYesButton", Click, """, "parent": "QuitMenu" """),
			"""{ "name": "Back", "components": { "pressBackButton": { "quitGameMenu": "QuitMenu", "audioStop": "Sfx", "optionsMenu": "OptionMenu", "optionsButton": "Options", """ + Hud + "} } }",
			Button("Options", "0.5", "0.75", "pressOptionButton", """ "optionMenu": "OptionMenu", """ + Hud + "," + Click, ", \"active\": " + (shown ? "true" : "false")),
			"""{ "name": "OptionMenu", "active": false }""",
			Button("OptionOk", "0.5", "0.25", "pressOptionMenuOkButton", """ "optionMenu": "OptionMenu", """ + Hud + "," + Click, """, "parent": "OptionMenu" """) }).ToArray());
	}

	static string Tap (int x, int y)
	{
		// The touch ends at once, and one frame runs so the tap can be handled before the next
		// command.
		return "touch " + x + " " + y + " Ended\nframes 1\n";
	}

	static string Print (string names, string member = "GameObject activeSelf")
	{
		// For example, Print("HowMenu Play Quit") gives three "print NAME GameObject activeSelf"
		// lines.
		return string.Concat(names.Split(' ').Select(n => "print " + n + " " + member + "\n"));
	}

	/// <summary>Every value printed for the object, in order.</summary>
	static string Seen (string output, string name)
	{
		// The trailing space after the name keeps Play from matching PlayVideoAds. From "HowMenu
		// GameObject activeSelf = True" the part after the first " = " is kept, here True. An
		// empty value leaves a trailing space in the joined result.
		return string.Join(" ", output.Split('\n').Where(l => l.StartsWith(name + " ") && l.Contains(" = ")).Select(l => l.TrimEnd('\r').Split(" = ")[1]));
	}

	/// <summary>The video box waits 1 s of scaled time before it slides: it stood still at the first print and had moved by the second.</summary>
	static void StillThenMoved (string output)
	{
		string seen = Seen(output, "VideoBox");
		// Needs at least two prints, the first of them Still.
		Assert.StartsWith(Still + " ", seen);
		// Everything after the first value must differ from Still, meaning the box moved once time
		// ran again.
		Assert.NotEqual(Still, seen.Substring(Still.Length + 1));
	}

	/// <summary>What the player hears and where the game goes: sounds, levels, ads and quit.</summary>
	static string Heard (string output)
	{
		// Lines are trimmed of '\r' so that the whole-line compare with quit works.
		return string.Join("|", output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("sound ") || l.StartsWith("level ") || l.StartsWith("ad ") || l == "quit"));
	}

	/// <summary>Plays the menu as a later run does, with the PlayerPrefs an earlier run left in player.prefs beside it.</summary>
	static string WithPrefs (string prefs, string commands)
	{
		// Each call gets a fresh folder, so prefs from one test cannot reach another.
		string folder = Directory.CreateTempSubdirectory("menu").FullName;
		File.WriteAllText(Path.Combine(folder, "player.prefs"), prefs);
		File.WriteAllText(Path.Combine(folder, "Menu.json"), Menu(""));
		StringWriter output = new StringWriter();
		// Output goes to the writer before the Player is built, so the scene's prints are
		// captured.
		Engine.Out = output;
		new Player(Path.Combine(folder, "Menu.json")).Run(new StringReader(commands));
		// Deletes the folder and its contents after the run finishes.
		Directory.Delete(folder, true);
		return output.ToString();
	}

	[Fact]
	public void MainMenu_HowShowsHelpOkClosesItPlayLoadsScene1QuitQuits ()
	{
		// How at (400, 240), the help's OK at (200, 240), then Play at (400, 360), with the
		// visibility printed after each of the first two taps.
		string output = Host.Play(Menu(""), "frames 1\n" + Tap(400, 240) + Print("HowMenu Play Quit") + Tap(200, 240) + Print("HowMenu Play Quit") + Tap(400, 360));
		Assert.Equal("True False", Seen(output, "HowMenu"));
		Assert.Equal("False True", Seen(output, "Play"));
		Assert.Equal("False True", Seen(output, "Quit"));
		// Each of the three taps clicks, and only Play also loads Scene1. A fresh run checks that
		// Quit clicks and then quits.
		Assert.Equal("sound MenuClick|sound MenuClick|sound MenuClick|level Scene1", Heard(output));
		Assert.Equal("sound MenuClick|quit", Heard(Host.Play(Menu(""), "frames 1\n" + Tap(400, 120))));
	}

	[Fact]
	public void BestTime_SavedTimeShowsWithHours ()
	{
		// Prefs are given one key=value per line. The Hours line is printed twice: first its
		// activeSelf, then its text.
		string output = WithPrefs("saveHours=5\nsaveMinutes=7\nsaveSeconds=9", "frames 1\n" + Print("Hours") + Print("Hours Minutes Seconds", "GUIText text"));
		// Hours shows with an h suffix, minutes end in a colon, and each is padded to two digits.
		Assert.Equal("True 05h", Seen(output, "Hours"));
		Assert.Equal("07:", Seen(output, "Minutes"));
		Assert.Equal("09", Seen(output, "Seconds"));
	}

	[Fact]
	public void BestTime_HoursStayHiddenAtZero ()
	{
		string output = WithPrefs("saveHours=0\nsaveMinutes=12\nsaveSeconds=30", "frames 1\n" + Print("Hours") + Print("Hours Minutes Seconds", "GUIText text"));
		// Zero hours leave the object hidden and its text empty, hence "False " with a trailing
		// space.
		Assert.Equal("False ", Seen(output, "Hours"));
		Assert.Equal("12:", Seen(output, "Minutes"));
		Assert.Equal("30", Seen(output, "Seconds"));
	}

	[Fact]
	public void Ads_VideoShowsOnReturnToMenuWithSoundBack ()
	{
		string game = Game(true, """{ "name": "Ads", "components": { "LoadVideos": {} } }""");
		// Tap Play, back key in Scene1, Yes at (600, 240) back to the Menu, then How at (400,
		// 240), whose click follows the video ad.
		string output = Host.Play(Menu(Ads), "frames 1\n" + Tap(400, 360) + "key Escape\nframes 1\n" + Tap(600, 240) + Tap(400, 240), ("Scene1", game), ("Menu", Menu(Ads)));
		Assert.Equal("sound MenuClick|level Scene1|level Menu|ad video|sound MenuClick", Heard(output));
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Ads_WithoutVideoInterstitialShowsAndTimeAndSoundComeBack ()
	{
		// The menu returned to fetches nothing, so the second return finds the video used up; there Escape comes in the frame Yes is tapped.
		string back = "key Escape\nframes 1\n";
		// In the second game the back key and the Yes tap land in the same frame. The last Play is
		// followed by 2 s of scaled time before the clock is read.
		string output = Host.Play(Menu(Ads), "frames 1\n" + Tap(400, 360) + back + Tap(600, 240) + Tap(400, 360) + back + "key Escape\n" + Tap(600, 240)
			+ Tap(400, 360) + "frames 20 0.1\n" + Clock,
			("Scene1", Game(true)), ("Menu", Menu(""" "PlayVideoAds": {} """)));
		// The first return shows a video ad and the second an interstitial, each followed by the
		// next tap's click.
		Assert.Equal("sound MenuClick|level Scene1|level Menu|ad video|sound MenuClick|level Scene1|level Menu|ad interstitial|sound MenuClick|level Scene1", Heard(output));
		// A single clock print that is not Still shows scaled time running again in Scene1.
		Assert.NotEqual(Still, Seen(output, "VideoBox"));
	}

	/// <summary>
	/// The start screen covers the whole screen, so a centre tap hits it. StartOk is its child.
	/// </summary>
	const string Start = """
		{ "name": "StartScreen", "position": [0.5, 0.5, 0], "scale": [1, 1, 1], "components": { "GUITexture": {}, "startSkylt": { "startscreen": "StartScreen", "startscreenOk": "StartOk",
		  "startscreendisable": "StartScreen", "joystick": "Joystick", "joystickRing": "Ring", "eatButton": "Eat", "appleCounter": "Apples", "lightButton": "Light",
		  "optionButton": "Options", "soundEffectsHolder": "Sfx", "fadeBlackSpeed": 0.5 } } },
		{ "name": "StartOk", "parent": "StartScreen", "components": { "GUITexture": {} } }
		""";

	[Fact]
	public void StartScreen_TapResumesFadesThenShowsControls ()
	{
		// After 5 s the screen is checked, then tapped. The joystick is checked 1 s later and
		// everything again at 2.5 s.
		string output = Host.Play(Game(false, Start), "frames 50 0.1\n" + Print("StartScreen " + Controls) + Clock
			+ Tap(400, 240) + "frames 10 0.1\n" + Print("Joystick") + "frames 15 0.1\n" + Print("StartScreen " + Controls) + Clock);
		Assert.Equal("True False", Seen(output, "StartScreen"));
		foreach (string name in Controls.Split(' ').Where(n => n != "Joystick"))
			Assert.Equal("False True", Seen(output, name));
		// Still hidden 1 s after the tap and shown by 2.5 s, so the controls wait for the fade.
		Assert.Equal("False False True", Seen(output, "Joystick"));
		// The box stayed still through 5 s on the start screen, so scaled time was stopped until
		// the tap.
		StillThenMoved(output);
		Assert.Equal("sound Click", Heard(output));
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void StartScreen_SecondTapDuringFadeStartsNothing ()
	{
		// Two taps come before any fade frame runs.
		string output = Host.Play(Game(false, Start), "frames 1\n" + Tap(400, 240) + Tap(400, 240) + "frames 25 0.1\n" + Print("StartScreen Joystick"));
		// A single click shows that the second tap started nothing.
		Assert.Equal("sound Click", Heard(output));
		Assert.Equal("False", Seen(output, "StartScreen"));
		Assert.Equal("True", Seen(output, "Joystick"));
	}

	[Fact]
	public void Pause_BackKeyPausesNoResumesYesLoadsMenu ()
	{
		// Escape, 5 s, No at (200, 240), 2 s, then Escape and Yes at (600, 240).
		string output = Host.Play(Game(true), "key Escape\nframes 50 0.1\n" + Print("QuitMenu " + Controls) + Clock
			+ Tap(200, 240) + "frames 20 0.1\n" + Print("QuitMenu " + Controls) + Clock + "key Escape\nframes 1\n" + Tap(600, 240));
		Assert.Equal("True False", Seen(output, "QuitMenu"));
		// Here Options is included: the quit menu hides it as well.
		foreach (string name in Controls.Split(' '))
			Assert.Equal("False True", Seen(output, name));
		StillThenMoved(output);
		// Across No and Yes a single click is heard, followed by loading Menu.
		Assert.Equal("sound Click|level Menu", Heard(output));
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Pause_BackKeyOverOptionsClosesThemAndNoResumesWithoutThem ()
	{
		// Options at (400, 360) opens its menu, then the back key comes before No is tapped.
		string output = Host.Play(Game(true), Tap(400, 360) + "key Escape\nframes 1\n" + Print("OptionMenu Options QuitMenu") + Tap(200, 240) + "frames 20 0.1\n"
			+ Print("OptionMenu Options QuitMenu Joystick") + Clock);
		Assert.Equal("False False", Seen(output, "OptionMenu"));
		Assert.Equal("False True", Seen(output, "Options"));
		// The back key closes the options menu and opens the quit menu in its place.
		Assert.Equal("True False", Seen(output, "QuitMenu"));
		Assert.Equal("True", Seen(output, "Joystick"));
		// One clock print after No that is not Still shows time resumed.
		Assert.NotEqual(Still, Seen(output, "VideoBox"));
	}

	[Fact]
	public void Options_OpeningPausesAndHidesControlsOkResumes ()
	{
		// Options at (400, 360), 5 s, the menu's OK at (400, 120), 2 s.
		string output = Host.Play(Game(true), Tap(400, 360) + "frames 50 0.1\n" + Print("OptionMenu " + Controls) + Clock
			+ Tap(400, 120) + "frames 20 0.1\n" + Print("OptionMenu " + Controls) + Clock);
		Assert.Equal("True False", Seen(output, "OptionMenu"));
		// Options is skipped here because it stays visible while its menu is open, as the next
		// assertion checks.
		foreach (string name in Controls.Split(' ').SkipLast(1))
			Assert.Equal("False True", Seen(output, name));
		Assert.Equal("True True", Seen(output, "Options"));
		StillThenMoved(output);
		// One click for opening the options menu and one for OK.
		Assert.Equal("sound Click|sound Click", Heard(output));
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void TextSize_FollowsSmallerScreenSide ()
	{
		string output = Host.Play(Scene(1, """{ "name": "Label", "components": { "GUIText": {}, "TextSize": { "fontSize": 30 } } }"""),
			"frames 1\n" + Print("Label", "GUIText fontSize") + "screen 1080 1920\nframes 1\n" + Print("Label", "GUIText fontSize"));
		// The default screen gives 14. A 1080 by 1920 screen, whose smaller side is 1080, gives
		// 32.
		Assert.Equal("14 32", Seen(output, "Label"));
	}
}
