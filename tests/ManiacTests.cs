/*
 * Exercises the maniacs, the hiding locker, the apple monster and the music by building a JSON
 * scene, playing a command script through Host.Play and checking what the script printed. Scene
 * supplies the fixed cast and splices in object blocks from Maniacs, Knife, Locker and Monster,
 * which refer to one another by object name. The scripts move objects with set, advance time with
 * frames (a count, then an optional step in seconds), read members with print and feed touch and
 * key input. Printed, Rounded and Lines then pull the print results, or the sound and animation
 * lines, out of the output in the order they appeared.
 */
using System.Linq;
using Xunit;

/// <summary>Jobs 8 (hiding in a locker), 9 (maniacs hunt), 10 (apple monster) and 19 (music and sound).</summary>
public class ManiacTests
{
	/// <summary>The player (health) at the origin, the camera, the sound effects, the waypoints (all at nav) and the objects given.</summary>
	static string Scene (string nav, params string[] objects)
	{
		// Builds fourteen waypoint objects, Nav1 to Nav14, all at the same nav position, each
		// followed by a comma so the text can sit between NavMonsterRest and the given objects.
		// Maniac tests pass [0, 1, -40], far behind the player; monster tests pass [0, 1, 8], the
		// monster's own start, so its rest point is where it begins.
		string navs = string.Concat(Enumerable.Range(1, 14).Select(i => $$"""{ "name": "Nav{{i}}", "position": {{nav}} },"""));
		// The $$ raw string keeps single braces as literal JSON; only double-braced parts are
		// filled in.
		return $$"""
			{ "objects": [
			{ "name": "Player", "tag": "Player", "position": [0, 1, 0], "collider": { "size": [1, 2, 1] },
			  "components": { "healthSystem": { "healthMeter": "Meter", "bloodBorder": "Blood" } } },
			{ "name": "Meter", "components": { "GUITexture": {} } },
			{ "name": "Blood", "components": { "GUITexture": {} } },
			{ "name": "Main Camera", "tag": "MainCamera", "components": { "Camera": {} } },
			{ "name": "Sfx", "components": { "AudioSource": {}, "soundEffects": { "LockerDoorOpen": "lockerOpen", "LockerDoorClose": "lockerClose", "ButtonClick": "click" } } },
			{ "name": "NavMonsterRest", "position": {{nav}} }, {{navs}}
			{{string.Join(",\n", objects)}} ] }
			""";
	}

	/// <summary>Breath and scream holders of a maniac or the monster.</summary>
	static string Voice (string n)
	{
		// Returns two objects with no trailing comma, so a caller can append it as the last entry
		// of its own block.
		return $$"""
			{ "name": "Breath{{n}}", "components": { "AudioSource": {}, "maniacBreath": { "breathSlow": "breathSlow", "breathFast": "breathFast" } } },
			{ "name": "Scream{{n}}", "components": { "AudioSource": {}, "MainManiacAudioControl": { "seePlayerSound": "scream" } } }
			""";
	}

	/// <summary>The three maniacs standing still (maniacSpeed 0) with eyes and sight rays at head height, facing +Z: Maniac1 8 units in front of the player with its back to him.</summary>
	static string Maniacs ()
	{
		// Maniac1 stands 8 units along +Z from the player, inside its eye's reach of 10, while the
		// other two stand about 42 units away at x ±30.
		string[] at = { "[0, 1, 8]", "[30, 1, 30]", "[-30, 1, 30]" };
		return string.Join(",\n", Enumerable.Range(1, 3).Select(n =>
		{
			// Maniac1 uses the unsuffixed AIfollow and EnemyEye components and the others use
			// AIfollow2, EnemyEye2 and so on, which is why print commands name AIfollow2 for
			// Maniac2.
			string k = n == 1 ? "" : n.ToString();
			// Both yellowRay fields point at the same Ray child, and the eye's seePlayerAlarm
			// points back at its own maniac; the block ends with a comma before the voice objects
			// are appended.
			return $$"""
				{ "name": "Maniac{{n}}", "tag": "Maniac", "position": {{at[n - 1]}}, "collider": { "size": [1, 2, 1] }, "animations": { "attack": 1, "Walk": 1, "idle": 1 },
				  "components": { "NavMeshAgent": {}, "Rigidbody": {}, "enemyMoving": {}, "AudioSource": {}, "AIfollow{{k}}": { "animationHolder": "Maniac{{n}}", "yellowRay1": "Ray{{n}}", "yellowRay2": "Ray{{n}}",
				    "breathSoundHolder": "Breath{{n}}", "screamSoundHolder": "Scream{{n}}", "soundeffectsHolder": "Sfx", "maniacSpeed": 0 } } },
				{ "name": "Eye{{n}}", "parent": "Maniac{{n}}", "position": [0, 0.5, 0], "components": { "EnemyEye{{k}}": { "seePlayerAlarm": "Maniac{{n}}", "eyeDistance": 10 } } },
				{ "name": "Ray{{n}}", "parent": "Maniac{{n}}", "position": [0, 0.5, 0] },
				""" + Voice(n.ToString());
		}));
	}

	/// <summary>Maniac1's knife: a trigger within its attack range, beside its line of sight.</summary>
	const string Knife = """
		{ "name": "Knife", "parent": "Maniac1", "position": [0.6, 0, 3.4], "collider": { "size": [0.4, 0.4, 1], "trigger": true },
		  "components": { "maniacKnife": { "maniac": "Maniac1", "knifeHit": "knifeHit" } } }
		""";

	/// <summary>A locker at (10, 1, 0): its hiding trigger, the door button (a GUITexture in the middle of the screen, hidden) and the door at its front.</summary>
	const string Locker = """
		{ "name": "Locker", "position": [10, 1, 0], "collider": { "size": [1, 2, 1], "trigger": true }, "components": { "PlayerHiding": {
		  "ManiacMan": "Maniac1", "ManiacMan2": "Maniac2", "ManiacMan3": "Maniac3", "doorButton": "DoorButton", "door": "LockerDoor", "soundeffectsHolder": "Sfx" } } },
		{ "name": "DoorButton", "active": false, "position": [0.5, 0.5, 0], "scale": [0.1, 0.1, 1],
		  "components": { "GUITexture": {}, "LockerDoorButton": { "lockerDoor": "LockerDoor", "soundeffectsHolder": "Sfx" } } },
		{ "name": "LockerDoor", "tag": "lockerdoorclosed", "position": [10, 1, -1], "collider": { "size": [1, 2, 0.2] },
		  "animations": { "LockerDoorOpen": 1, "LockerDoorClose": 1 }, "components": { "lockerdoorscript": {} } }
		""";

	/// <summary>The apple monster resting at (0, 1, 8) facing the player, its eye (off until it wakes), sight ray, smash hand, mouth beside its sight, and the apple counter.</summary>
	static readonly string Monster = """
		{ "name": "Monster", "position": [0, 1, 8], "rotation": [0, 180, 0], "collider": { "size": [1, 2, 1] },
		  "animations": { "rest": 1, "Walk": 1, "idle": 1, "attack": 1, "ManiacHeadAnim": 1, "appleMonsterAttack": 1 },
		  "components": { "NavMeshAgent": {}, "AudioSource": {}, "appleMonster": { "robotEyes": "MonsterEye", "yellowRay1": "MonsterRay", "yellowRay2": "MonsterRay",
		    "monsterHeadAnim": "Monster", "animationHolder": "Monster", "appleAttackHolder": "Monster", "maniacHandSmash": "Hand", "breathSoundHolder": "BreathM",
		    "screamSoundHolder": "ScreamM", "soundeffectsHolder": "Sfx", "appleCountHolder": "Apples", "yellowRayLenght": 20 } } },
		{ "name": "MonsterEye", "parent": "Monster", "active": false, "position": [0, 0.5, 0], "components": { "EnemyMonsterEye4": { "seePlayerAlarm": "Monster", "eyeDistance": 10 } } },
		{ "name": "MonsterRay", "parent": "Monster", "position": [0, 0.5, 0] },
		{ "name": "Hand", "parent": "Monster", "active": false },
		{ "name": "Mouth", "parent": "Monster", "position": [0.6, 0, 3.4], "collider": { "size": [0.4, 0.4, 1], "trigger": true },
		  "components": { "appleMonsterMun": { "monster": "Monster", "appleCounter": "Apples", "monsterBite": "bite" } } },
		{ "name": "Apples", "components": { "GUIText": {}, "GUITexture": {}, "EatApple": { "appleCountText": "Apples", "player": "Player" } } },
		""" + Voice("M");

	/// <summary>The lines printed that start with one of the starts, in order.</summary>
	static string[] Lines (string output, params string[] starts)
	{
		// Trims a trailing carriage return first so that the prefix match and the compared text
		// work the same on either line ending.
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => starts.Any(l.StartsWith)).ToArray();
	}

	/// <summary>The values the print commands printed, in order.</summary>
	static string[] Printed (string output)
	{
		// Counts any line containing " = " as a print result and keeps the text after the first "
		// = ", so other output must not contain that sequence.
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains(" = ")).Select(l => l.Split(" = ")[1]).ToArray();
	}

	/// <summary>The values the print commands printed, in order, numbers rounded to two places.</summary>
	static string[] Rounded (string output)
	{
		// Parses with the current culture; values such as True or a vector fail to parse and pass
		// through unchanged, while a volume such as 0.79999995 becomes "0.8".
		return Printed(output).Select(v => float.TryParse(v, out float f) ? System.Math.Round(f, 2).ToString() : v).ToArray();
	}

	/// <summary>
	/// Entering the locker trigger flags all three maniacs and shows the door button, and the touch
	/// at 400 240 lands on that button. Two frames run after each touch before the door is read.
	/// </summary>
	[Fact]
	public void HidingInLockerTellsManiacsAndDoorButtonClosesAndOpensIt ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), Locker), """
			set Player Transform position [10,1,0]
			frames 1
			print Maniac1 AIfollow playerHiding
			print Maniac2 AIfollow2 playerHiding
			print Maniac3 AIfollow3 playerHiding
			print DoorButton GameObject activeSelf
			touch 400 240 Ended
			frames 1
			frames 1
			print DoorButton LockerDoorButton doorClosed
			print LockerDoor GameObject tag
			touch 400 240 Ended
			frames 1
			frames 1
			print LockerDoor lockerdoorscript doorOpen
			print LockerDoor GameObject tag
			set Player Transform position [0,1,0]
			frames 1
			print Maniac1 AIfollow playerHiding
			print Maniac2 AIfollow2 playerHiding
			print Maniac3 AIfollow3 playerHiding
			print DoorButton GameObject activeSelf
			print LockerDoor GameObject tag
			""");
		// After the first touch the door reports doorClosed with tag lockerDoor, after the second
		// doorOpen with tag Untagged; back at the origin the flags clear, the button hides and the
		// tag returns to lockerdoorclosed.
		Assert.Equal(new[] { "True", "True", "True", "True", "True", "lockerDoor", "True", "Untagged", "False", "False", "False", "False", "lockerdoorclosed" }, Printed(output));
		// Leaving the locker with the door open adds a third close animation and sound.
		Assert.Equal(new[] { "anim LockerDoor LockerDoorClose", "sound lockerClose", "anim LockerDoor LockerDoorOpen", "sound lockerOpen", "anim LockerDoor LockerDoorClose", "sound lockerClose" },
			Lines(output, "anim LockerDoor", "sound locker"));
		// Any output text containing the lowercase word exception fails the test; every test ends
		// with this check.
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// Maniac1 is lowered to its floor at z 20 with its back to the player and given speed 3.6.
	/// After 10 frames of 0.1 s it has walked 3.6 units toward the waypoints at z -40, giving z
	/// 16.4; within the next 5 s it turns, sees the player and stabs once.
	/// </summary>
	[Fact]
	public void ManiacPatrolsThenSeesPlayerChasesScreamsAndKnifeCostsTwenty ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), Knife), """
			set Maniac1 Transform position [0,0,20]
			set Maniac1 AIfollow maniacSpeed 3.6
			frames 10 0.1
			print Maniac1 AIfollow seePlayer
			print Maniac1 AIfollow target
			print Maniac1 Transform position
			print Maniac1 enemyMoving maniacMoving
			frames 50 0.1
			print Maniac1 AIfollow seePlayer
			print Maniac1 AIfollow target
			print Player healthSystem health
			print Blood GUITexture color
			print Maniac1 enemyMoving maniacMoving
			""");
		// Index 1 is the waypoint the maniac was heading for, which is left out of the exact match
		// and checked only by its prefix.
		string[] printed = Printed(output);
		// It walks on its floor (y 0) toward waypoints and a player higher up, and stands once in attack range.
		Assert.Equal(new[] { "False", "(0.0, 0.0, 16.4)", "True", "True", "Player", "80", "RGBA(0.500, 0.500, 0.500, 0.500)", "False" }, printed.Where((v, i) => i != 1));
		Assert.StartsWith("Nav", printed[1]);
		// Expected order: the breathing speeds up, the scream on sighting, the knife hit, then the
		// attack animation.
		Assert.Equal(new[] { "sound breathFast", "sound scream", "sound knifeHit", "anim Maniac1 attack" }, Lines(output, "sound breathFast", "sound scream", "sound knife", "anim Maniac1 attack"));
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// Turned to face the player, Maniac1 sees him within 2 frames. With the player out of sight,
	/// 95 frames of 0.1 s (9.5 s) keep the chase and 10 more (10.5 s) end it. Inside the Hide
	/// trigger, 1.5 s keep it and 2.5 s end it.
	/// </summary>
	[Fact]
	public void ManiacLosesPlayerTenSecondsAfterItsRayLastHitButTwoOnceHiding ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), """
			{ "name": "Hide", "position": [20, 1, 0], "collider": { "size": [2, 2, 2], "trigger": true },
			  "components": { "PlayerHidingHiss": { "ManiacMan": "Maniac1", "ManiacMan2": "Maniac2", "ManiacMan3": "Maniac3" } } }
			"""), """
			set Maniac1 Transform eulerAngles [0,180,0]
			frames 2 0.1
			set Player Transform position [-20,1,0]
			frames 95 0.1
			print Maniac1 AIfollow seePlayer
			frames 10 0.1
			print Maniac1 AIfollow seePlayer
			set Player Transform position [0,1,0]
			frames 2 0.1
			print Maniac1 AIfollow seePlayer
			set Player Transform position [20,1,0]
			frames 15 0.1
			print Maniac1 AIfollow seePlayer
			frames 10 0.1
			print Maniac1 AIfollow seePlayer
			""");
		Assert.Equal(new[] { "True", "False", "True", "True", "False" }, Printed(output));
		// Each maniac that gives up the chase plays breathSlow, and five such sounds are expected
		// over the whole run.
		Assert.Equal(5, Lines(output, "sound breathSlow").Length);
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// The knife is moved away to z 5 and back between checks so that each check is a fresh trigger
	/// entry. Forcing seePlayer true while Maniac1 faces away still costs nothing; only once it is
	/// turned toward the player does the knife take 20.
	/// </summary>
	[Fact]
	public void KnifeCostsNothingWhileItsManiacDoesNotSeePlayer ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), Knife), """
			frames 2
			set Knife Transform position [0,1,0]
			frames 2
			print Player healthSystem health
			set Maniac1 AIfollow seePlayer true
			set Knife Transform position [0,1,5]
			frames 2
			set Knife Transform position [0,1,0]
			frames 2
			print Player healthSystem health
			set Knife Transform position [0,1,5]
			set Maniac1 Transform eulerAngles [0,180,0]
			frames 2
			set Knife Transform position [0,1,0]
			frames 2
			print Player healthSystem health
			""");
		// Health stays 100 twice, then drops to 80, with exactly one knifeHit sound.
		Assert.Equal(new[] { "100", "100", "80" }, Printed(output));
		Assert.Single(Lines(output, "sound knifeHit"));
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// The player hides and closes the locker, then Maniac2 steps onto the LookLocker trigger in
	/// front of it. That flags ManiacSeeLocker on every maniac but leaves the door shut until
	/// Maniac2 also sees the player, and walking away clears the flag.
	/// </summary>
	[Fact]
	public void FlaggedManiacHuntingPlayerOpensTheLockerHeHidesIn ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), Locker, """
			{ "name": "LookLocker", "position": [10, 1, -3], "collider": { "size": [2, 2, 2], "trigger": true }, "components": { "EnemyLookLockerTrigger": {
			  "ManiacMan": "Maniac1", "ManiacMan2": "Maniac2", "ManiacMan3": "Maniac3", "door": "LockerDoor" } } }
			"""), """
			set Player Transform position [10,1,0]
			frames 1
			touch 400 240 Ended
			frames 1
			set Maniac2 Transform position [10,1,-3]
			frames 2
			print Maniac1 AIfollow ManiacSeeLocker
			print Maniac2 AIfollow2 ManiacSeeLocker
			print Maniac3 AIfollow3 ManiacSeeLocker
			print LockerDoor lockerdoorscript doorOpen
			set Maniac2 AIfollow2 seePlayer true
			frames 2
			print LockerDoor lockerdoorscript doorOpen
			set Maniac2 Transform position [30,1,30]
			frames 1
			print Maniac1 AIfollow ManiacSeeLocker
			""");
		// The door opens only once, so the expected lines hold one close and one open.
		Assert.Equal(new[] { "True", "True", "True", "False", "True", "False" }, Printed(output));
		Assert.Equal(new[] { "anim LockerDoor LockerDoorClose", "sound lockerClose", "anim LockerDoor LockerDoorOpen", "sound lockerOpen" }, Lines(output, "anim LockerDoor", "sound locker"));
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// With all three maniacs chasing, Maniac1 entering the elevator trigger ends every chase and
	/// switches off all three eyes; 151 frames of 0.1 s (15.1 s) later the eyes are active again.
	/// </summary>
	[Fact]
	public void ElevatorTriggerCalmsAllThreeManiacs ()
	{
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), """
			{ "name": "Elevator", "position": [50, 1, 0], "collider": { "size": [2, 2, 2], "trigger": true }, "components": { "ManiacHissDoortrigger": {
			  "Maniac": "Maniac1", "Maniac2": "Maniac2", "Maniac3": "Maniac3", "ManiacEyes": "Eye1", "Maniac2Eyes": "Eye2", "Maniac3Eyes": "Eye3",
			  "breathHolder1": "Breath1", "breathHolder2": "Breath2", "breathHolder3": "Breath3" } } }
			"""), """
			set Maniac1 AIfollow seePlayer true
			set Maniac2 AIfollow2 seePlayer true
			set Maniac3 AIfollow3 seePlayer true
			frames 1
			set Maniac1 Transform position [50,1,0]
			frames 1
			print Maniac1 AIfollow seePlayer
			print Maniac2 AIfollow2 seePlayer
			print Maniac3 AIfollow3 seePlayer
			print Eye1 GameObject activeSelf
			print Eye2 GameObject activeSelf
			print Eye3 GameObject activeSelf
			frames 151 0.1
			print Eye1 GameObject activeSelf
			print Eye2 GameObject activeSelf
			print Eye3 GameObject activeSelf
			""");
		// The first six values are the cleared chases and the switched-off eyes; the last three
		// show the eyes back on.
		Assert.Equal(new[] { "False", "False", "False", "False", "False", "False", "True", "True", "True" }, Printed(output));
		// Six breathSlow sounds are expected across the three maniacs.
		Assert.Equal(6, Lines(output, "sound breathSlow").Length);
		Assert.Contains("Maniac is going away", output);
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// With no apples the monster stays at rest at (0, 1, 8). With one apple it wakes, bites within
	/// 2 s, leaving the count at 0, then walks back within 4 s and rests with its eye off.
	/// </summary>
	[Fact]
	public void AppleMonsterRestsWakesForApplesBitesOneAndWalksBack ()
	{
		string output = Host.Play(Scene("[0, 1, 8]", Monster), """
			frames 20 0.1
			print Monster appleMonster seePlayer
			print Monster Transform position
			set Apples EatApple appleCount 1
			frames 20 0.1
			print Apples EatApple appleCount
			frames 40 0.1
			print Monster appleMonster seePlayer
			print MonsterEye GameObject activeSelf
			print Monster Transform position
			""");
		// It walks back from where it bit (z 4.4) all the way to the rest point and rests there.
		Assert.Equal(new[] { "False", "(0.0, 1.0, 8.0)", "0", "False", "False", "(0.0, 1.0, 8.0)" }, Printed(output));
		Assert.Equal("anim Monster rest", Lines(output, "anim Monster").Last());
		// The first sound line is skipped and not checked.
		Assert.Equal(new[] { "sound breathFast", "sound scream", "sound bite", "sound breathSlow" }, Lines(output, "sound").Skip(1));
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// Rotated 180 degrees, the mouth's local offset (0.6, 0, 3.4) puts it at world (-0.6, 1, 4.6).
	/// The player at x -1.1, whose collider is 1 wide, spans x -1.6 to -0.6 and so just touches it.
	/// Steps of 0.001 s let the monster hardly move during those frames.
	/// </summary>
	[Fact]
	public void AppleMonsterBitesOnlyWhileItSeesPlayerWithApplesAndRestsWhenTheyAreGone ()
	{
		string output = Host.Play(Scene("[0, 1, 8]", Monster), """
			set Player Transform position [5,1,0]
			set Apples EatApple appleCount 2
			frames 10 0.1
			set Player Transform position [-1.1,1,4.6]
			frames 1 0.001
			print Apples EatApple appleCount
			print Monster appleMonster huntApple
			set Player Transform position [0,1,0]
			frames 1 0.001
			set Player Transform position [-1.1,1,4.6]
			frames 1 0.001
			print Apples EatApple appleCount
			set Apples EatApple appleCount 0
			set Player Transform position [5,1,0]
			frames 1 0.001
			set Player Transform position [-1.1,1,4.6]
			frames 1 0.001
			print Monster appleMonster seePlayer
			print Apples EatApple appleCount
			frames 40 0.1
			print Monster appleMonster huntApple
			print MonsterEye GameObject activeSelf
			""");
		// The first touch leaves 2 apples and the second takes one. With the count set to 0 a
		// touch takes nothing, so the count stays 0 while the monster still sees the player, then
		// stops hunting and switches off its eye.
		Assert.Equal(new[] { "2", "True", "1", "True", "0", "False", "False" }, Printed(output));
		Assert.Single(Lines(output, "sound bite"));
		Assert.Equal("anim Monster rest", Lines(output, "anim Monster").Last());
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void AppleMonsterHitsOnlyOnceItsAttackClipHasPlayed ()
	{
		// It starts its attack in frame 16; the clip (1 s at speed 0.6) takes 17 frames of 0.1 s.
		string output = Host.Play(Scene("[0, 1, 8]", Monster), """
			set Apples EatApple appleCount 3
			frames 16 0.1
			print Monster appleMonster startHittingPlayer
			frames 16 0.1
			print Monster appleMonster startHittingPlayer
			frames 1 0.1
			print Monster appleMonster startHittingPlayer
			""");
		// A 1 s clip at speed 0.6 lasts about 1.67 s. After 16 more frames (1.6 s) the hit has not
		// started, and after one more (1.7 s) it has.
		Assert.Equal(new[] { "False", "False", "True" }, Printed(output));
		// Checks that Attack Player was logged before any print result for the monster, that is,
		// within the first 16 frames.
		Assert.Equal("Attack Player", Lines(output, "Attack Player", "Monster appleMonster")[0]);
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// The hunting source starts at volume 0. After 1 s with Maniac1 facing away only the
	/// background plays; turned toward the player, hunting reaches 1 and the background 0.8. After
	/// 17 s out of sight they return to 0 and 1.
	/// </summary>
	[Fact]
	public void HuntingMusicRisesWhileManiacSeesPlayerFallsBackAndBackKeyPausesAllSound ()
	{
		// The same three enemy fields are given to both music components.
		string enemies = "\"enemy1\": \"Maniac1\", \"enemy2\": \"Maniac2\", \"enemy3\": \"Maniac3\"";
		// All six HUD fields of the back-button handlers point at the one empty Hud object.
		string hud = string.Join(", ", new[] { "optionsButton", "eatButton", "appleCounter", "flashlightButton", "joystick", "joystickRing" }.Select(f => $"\"{f}\": \"Hud\""));
		string output = Host.Play(Scene("[0, 1, -40]", Maniacs(), $$"""
			{ "name": "Hunting", "components": { "AudioSource": { "volume": 0 }, "fadeToHuntingMusic": { "huntingMusic": "hunting", {{enemies}} } } },
			{ "name": "Background", "components": { "AudioSource": {}, "fadingMusic": { "backgroundMusic": "background", {{enemies}} } } },
			{ "name": "Hud" },
			{ "name": "Back", "components": { "StopAllSound": {}, "pressBackButton": { "quitGameMenu": "QuitMenu", "audioStop": "Back", "optionsMenu": "Hud", {{hud}} } } },
			{ "name": "QuitMenu", "active": false },
			{ "name": "No", "parent": "QuitMenu", "position": [0.5, 0.5, 0], "scale": [0.1, 0.1, 1], "components": { "GUITexture": {},
			  "pressNoButton": { "quitGameMenu": "QuitMenu", "audioStop": "Back", "soundEffectsHolder": "Sfx", {{hud}} } } }
			"""), """
			frames 10 0.1
			print Hunting AudioSource volume
			print Background AudioSource volume
			set Maniac1 Transform eulerAngles [0,180,0]
			frames 10 0.1
			print Hunting AudioSource volume
			print Background AudioSource volume
			set Player Transform position [-20,1,0]
			frames 170 0.1
			print Hunting AudioSource volume
			print Background AudioSource volume
			key Escape
			frames 1
			set Maniac2 AIfollow2 seePlayer true
			frames 1
			touch 400 240 Ended
			frames 1
			""");
		// Rounded turns volumes such as 0.79999995 into "0.8" before comparing.
		Assert.Equal(new[] { "0", "1", "1", "0.8", "0", "1" }, Rounded(output));
		// Maniac2's scream while paused is not heard; the No button's click after resuming is.
		Assert.Equal(new[] { "sound hunting", "sound background", "sound scream", "sound click" }, Lines(output, "sound hunting", "sound background", "sound scream", "sound click"));
		Assert.DoesNotContain("exception", output);
	}
}
