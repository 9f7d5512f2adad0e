/*
 * Plays whole game scenes built from JSON strings and checks printed values, "sound" and "anim"
 * lines, visibility prints and the objects left in Engine afterwards. C turns "field=Object" pairs
 * into a component's object references. Button, Texts, Trigger, Clock and Game assemble the
 * scenes; Game holds the player, three maniacs, the survival clock and the reward menus, and it
 * takes extra objects. Play wraps Host.Play and fails on any exception line. All, Shown and Count
 * read the output, while Show, Walk and Tap write command lines. A second number after frames sets
 * the seconds per frame, which the respawn and clock timings are worked from.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 16, 17, 18 and 22 of shared/jobs.md.</summary>
public class EventTests
{
	/// <summary>
	/// There are six room numbers. Clock gives each room five spawn points, SP1_r to SP5_r, and
	/// gives the clock matching SPobject and room fields. The monitors are later checked against
	/// "room" followed by the same number.
	/// </summary>
	static readonly int[] rooms = { 7, 13, 27, 33, 41, 52 };

	/// <summary>A component with object fields, from "field=Object field=Object ...".</summary>
	static string C (string component, string fields)
	{
		// fields is split on single spaces, and each item is split on '='. For example, C("a",
		// "x=Y z=W") gives "a": { "x": "Y", "z": "W" }. An item with no '=', such as the empty
		// item that a double or trailing space leaves, throws IndexOutOfRangeException.
		return $"\"{component}\": {{ " + string.Join(", ", fields.Split(' ').Select(f => $"\"{f.Split('=')[0]}\": \"{f.Split('=')[1]}\"")) + " }";
	}

	/// <summary>A GUITexture button a tenth of the screen big, centred at xy (screen fractions).</summary>
	static string Button (string name, string parent, string xy, string component, string fields)
	{
		// position holds screen fractions, and the 0.1 scale makes the button a tenth of the
		// screen. On the 800 by 480 screen, with y counted from the bottom, Yes at 0.3, 0.5 is
		// tapped at 240 240, NetOk at 0.5, 0.3 at 400 144 and GiftOk at 0.5, 0.2 at 400 96. The
		// trailing comma lets the button be spliced inside Game.
		return $$"""{ "name": "{{name}}", "parent": "{{parent}}", "position": [{{xy}}, 0], "scale": [0.1, 0.1, 1], "components": { "GUITexture": {}, {{C(component, fields)}} } },""";
	}

	static string Texts (bool active, params string[] names)
	{
		// Produces one GUIText object per name, all active or all hidden, each followed by a
		// comma.
		return string.Concat(names.Select(n => $$"""{ "name": "{{n}}", "active": {{(active ? "true" : "false")}}, "components": { "GUIText": {} } },"""));
	}

	/// <summary>The survival clock, its texts, monitors and the rooms' spawn points.</summary>
	static string Clock ()
	{
		// For each n from 1 to 5, this emits one point per room and then the prefab Spawn n. The
		// clock's bearTrap, apples, spikPlatta, surpriceBox and maniacBild fields take Spawn1 to
		// Spawn5.
		string points = string.Concat(Enumerable.Range(1, 5).SelectMany(n => rooms.Select(r => $$"""{ "name": "SP{{n}}_{{r}}" },""").Append($$"""{ "name": "Spawn{{n}}", "prefab": true },""")));
		string fields = string.Concat(rooms.SelectMany(r => Enumerable.Range(1, 5).Select(n => $"SPobject{n}_{r}=SP{n}_{r} room{r}=room{r} ")));
		// Several fields share one object; for example, Hours serves as the hours text, its object
		// and its background. hungerSystem sits disabled on Timer and is reached through
		// hungerSysHolder.
		return $$"""
			{ "name": "Timer", "components": { "hungerSystem": { "enabled": false }, {{C("timeInHouseCounter", fields + "bearTrap=Spawn1 apples=Spawn2 "
				+ "spikPlatta=Spawn3 surpriceBox=Spawn4 maniacBild=Spawn5 hotelInsanity=hotel textTimerSeconds=ClockS textTimerMinutes=ClockM HtimeText=Hours "
				+ "HtimeTextGO=Hours HtimeBackground=Hours computerScreenL=ScreenL computerScreenR=ScreenR hungerSysHolder=Timer messagehotelRecText=RecText "
				+ "playerTimeText=BestShown bestTimeText=BestShown NewRecordText=Record bestTimeHours=BestH bestTimeHoursOb=BestH bestTimeMinutes=BestM "
				+ "bestTimeMinutesOb=BestM bestTimeSeconds=BestS bestTimeSecondsOb=BestS newTimeHours=NewH newTimeHoursOB=NewH newTimeMinutes=NewM newTimeSeconds=NewS")}} } },
			{ "name": "ScreenL", "components": { "MeshRenderer": {} } }, { "name": "ScreenR", "components": { "MeshRenderer": {} } },
			{ "name": "NewEnd", "components": { "GUIText": {}, {{C("newTimeInHouse", "newTime=NewM newTimeEnd=NewEnd")}} } },
			{ "name": "RecText", "active": false }, { "name": "Record", "active": false }, { "name": "BestShown", "active": false },
			{{points}}{{Texts(true, "ClockS", "ClockM", "NewM", "NewS")}}{{Texts(false, "Hours", "BestH", "BestM", "BestS", "NewH")}}
			""";
	}

	/// <summary>The game: player, camera, maniacs, clock and the rewarded video's menus.</summary>
	static string Game (string extra = "")
	{
		// Creates three maniacs, M1 to M3, each running its own follow script whose holder fields
		// all point back at itself, with long animations. Nav1 to Nav14 follow as bare named
		// objects.
		string maniacs = string.Concat(new[] { "AIfollow", "AIfollow2", "AIfollow3" }.Select((ai, i) => $$"""
			{ "name": "M{{i + 1}}", "animations": { "idle": 1000, "Walk": 1000, "attack": 1000 }, "components": { "AudioSource": {}, "NavMeshAgent": {}, "maniacBreath": {},
			  "MainManiacAudioControl": {}, {{C(ai, $"animationHolder=M{i + 1} yellowRay1=M{i + 1} yellowRay2=M{i + 1} breathSoundHolder=M{i + 1} screamSoundHolder=M{i + 1}")}} } },
			""")) + string.Concat(Enumerable.Range(1, 14).Select(i => $$"""{ "name": "Nav{{i}}" },"""));
		const string sounds = " soundEffectsHolder=SoundEffects";
		// The player's 1 by 2 by 1 box at y 1 spans y 0 to 2, so a trigger at y 0 with a unit box
		// overlaps it whenever the two share a z. extra is spliced in last, after objects that
		// each end in a comma.
		return $$"""
			{ "objects": [ {{maniacs}}{{Clock()}}
			{ "name": "Player", "tag": "Player", "position": [0, 1, 0], "collider": { "size": [1, 2, 1] }, "animations": { "PlayerDie": 1 },
			  "components": { "AudioSource": {}, "FPSControllerNEW": {}, "Footsteps": { "headBob": "Main Camera" }, {{C("healthSystem", "healthMeter=Meter bloodBorder=Blood "
				+ "videoBox=VideoBox soundHolder=SoundEffects maniac1=M1 maniac2=M2 maniac3=M3 playerDieAnimation=Player joystickRing=Hud joystick=Hud swipeArea=Hud "
				+ "blackScreen=Black newTimeMinutes=Black newTimeSeconds=Black timeHolder=Timer player=Player")}} } },
			{ "name": "Main Camera", "tag": "MainCamera", "parent": "Player", "animations": {}, "components": { "Camera": {}, "CameraFollowExample": {} } },
			{ "name": "Meter", "components": { "GUITexture": {} } }, { "name": "Blood", "components": { "GUITexture": {} } }, { "name": "Hud" }, { "name": "Black", "active": false },
			{ "name": "SoundEffects", "components": { "AudioSource": {}, {{C("soundEffects", "ScareDollSound=doll ButtonClick=click")}} } },
			{ "name": "Coins", "components": { "GUIText": {}, "myntCounter": { "myntCountText": "Coins" } } },
			{ "name": "Eat", "position": [0.9, 0.1, 0], "scale": [0.1, 0.1, 1], "components": { "GUITexture": {}, "GUIText": {},
			  {{C("EatApple", "appleCountText=Eat player=Player hungerMeter=Timer HaveNoFoodText=Attack" + sounds)}} } },
			{ "name": "VideoBox", "active": false, "components": { "GUITexture": {}, "videoBox": {}, {{C("pressVideoBox", "rewardedMenu=RewardMenu enemy1=M1 enemy2=M2 "
				+ "enemy3=M3 lampButton=Hud EatButton=Eat appleCounter=Coins UnderAttackText=Attack optionButton=Hud")}} } },
			{ "name": "Attack", "active": false, "components": { "GUIText": {}, "textInactivate": {} } },
			{ "name": "RewardMenu", "active": false }, { "name": "NetMenu", "active": false },
			{{Button("Yes", "RewardMenu", "0.3, 0.5", "pressYesRewardButton", "rewardMenu=RewardMenu giveAgift=Gift networkProblemMenu=NetMenu yesButton=Yes NoButton=No "
				+ "videoBox=VideoBox player=Player" + sounds)}}
			{{Button("No", "RewardMenu", "0.7, 0.5", "pressNoReward", "rewardedMenu=RewardMenu lampButton=Hud EatButton=Eat appleCounter=Coins videoBox=VideoBox "
				+ "player=Player optionButton=Hud" + sounds)}}
			{{Button("NetOk", "NetMenu", "0.5, 0.3", "pressOkNetworkProb", "networkProbMenu=NetMenu eatButton=Eat appleCounter=Coins flashlightButton=Hud joystick=Hud "
				+ "joystickRing=Hud yesButton=Yes NoButton=No" + sounds)}}
			{ "name": "Gift", "active": false, "components": { {{C("randomGift", "apple=GiftApple mynt=GiftCoin health=GiftHealth")}} } },
			{ "name": "GiftApple", "parent": "Gift", "active": false }, { "name": "GiftCoin", "parent": "Gift", "active": false }, { "name": "GiftHealth", "parent": "Gift", "active": false },
			{{Button("GiftOk", "Gift", "0.5, 0.2", "pressOkGiftButton", "randomGiftHolder=Gift appleHolder=Eat MyntHolder=Coins HealthHolder=Player LightButton=Hud "
				+ "EatButton=Eat AppleCounter=Coins player=Player" + sounds)}}
			{{extra}} ] }
			""";
	}

	/// <summary>Host.Play, checking that no script threw.</summary>
	static string Play (string scene, string commands, params (string, string)[] levels)
	{
		string output = Host.Play(scene, commands, levels);
		Assert.DoesNotContain("exception", output);
		return output;
	}

	static string[] All (string output, string member)
	{
		// Keeps every line that starts with "member = ", in print order, and returns the text
		// after it. For example, "Number GUIText text = 100" yields "100".
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(member + " = ")).Select(l => l.Substring(member.Length + 3)).ToArray();
	}

	static string Show (params string[] names)
	{
		// Writes one activeSelf print per name; Shown reads them back in the same order.
		return string.Concat(names.Select(n => $"print {n} GameObject activeSelf\n"));
	}

	static string[] Shown (string output, string name)
	{
		return All(output, name + " GameObject activeSelf");
	}

	static int Count (string output, string line)
	{
		return output.Split('\n').Count(l => l.TrimEnd('\r') == line);
	}

	static string Walk (int z)
	{
		// Moves the player straight to z without walking, then runs one frame so that the trigger
		// there reacts. The player's box reaches half a unit each way in z, so only a trigger at
		// the same z overlaps it.
		return $"set Player Transform position [0, 1, {z}]\nframes 1\n";
	}

	static string Trigger (string name, int z, string component, string fields, string more = "")
	{
		// more is inserted right after the name, for example "active": false,.
		return $$"""{ "name": "{{name}}",{{more}} "position": [0, 0, {{z}}], "collider": { "trigger": true }, "components": { {{C(component, fields)}} } },""";
	}

	/// <summary>
	/// A trap with no name or position; each test splices it in after its own.
	/// </summary>
	const string trap = """ "tag": "beartrap", "collider": { "trigger": true }, "animations": { "activateTrap": 1 }, "components": { "playerStepBeartrap": { "bearTrap": "snap" } } """;

	[Fact]
	public void Traps_ScaresAndTrapsFireOnceWhenThePlayerStepsIn ()
	{
		// The walk visits the trap twice with a step away in between, then the spike, activator,
		// doll and picture triggers in turn, and afterwards all four trigger spots again. Each
		// event must still happen exactly once. The activator's trigger field names RandomSpike,
		// which is hidden at the same z, and the extra frame there is followed by Spikes2's single
		// animation.
		string output = Play(Game($$"""
			{ "name": "Trap", "position": [0, 0, 10], {{trap}} }, {{Trigger("SpikeTrigger", 20, "triggerSpikPlatta", "spikPlatta=Spikes spikPlattaSound=spikes")}}
			{{Trigger("Activator", 30, "activateSpikPlattaTrigger", "trigger=RandomSpike")}} {{Trigger("DollTrigger", 40, "scareDollTrigger", "scareDoll=Doll scareDollSound=boo")}}
			{{Trigger("RandomSpike", 30, "triggerRandomSpikPlatta", "spikPlatta=Spikes2 spikPlattaSound=spikes", """ "active": false,""")}}
			{{Trigger("BildTrigger", 50, "TriggerManiacBild", "maniacBild=Bild scaryBild=scream")}} { "name": "Bild", "animations": { "ManiacBild": 1 } },
			{ "name": "Spikes", "animations": { "SpikPlatta": 1 } }, { "name": "Spikes2", "animations": { "SpikPlatta": 1 } },
			{ "name": "Doll", "active": false, "components": { "destroyScareDollObject": { "scareDollParent": "Doll" } } }
			"""), "frames 1\n" + Walk(10) + Walk(0) + Walk(10) + Walk(20) + Walk(30) + "frames 1\n" + Walk(40) + Show("Doll") + Walk(50)
			+ Walk(20) + Walk(30) + Walk(40) + Walk(50) + "print Player healthSystem health\nframes 300\n");
		Assert.Equal("60", Host.Value(output, "Player healthSystem health"));
		foreach (string line in new[] { "anim Trap activateTrap", "sound snap", "anim Spikes SpikPlatta", "anim Spikes2 SpikPlatta", "sound boo", "sound doll",
			"anim Bild ManiacBild", "sound scream" })
			Assert.Equal(1, Count(output, line));
		// There are two spike sounds, one from each plate.
		Assert.Equal(2, Count(output, "sound spikes"));
		Assert.Equal("True", Shown(output, "Doll")[0]);
		// The triggers and the doll are gone from Engine once they have fired.
		foreach (string gone in new[] { "SpikeTrigger", "Activator", "DollTrigger", "BildTrigger", "Doll" })
			Assert.Null(Engine.Named(gone));
	}

	[Fact]
	public void Traps_DisarmCountsDownOnlyWhileHeldStillAndStartsOverWhenLetGo ()
	{
		// Door stands 3 units ahead of the camera, on the centre ray.
		string output = Play($$"""
			{ "objects": [ { "name": "Main Camera", "tag": "MainCamera", "position": [0, 1, 0], "components": { "Camera": {} } },
			{ "name": "Door", "tag": "beartrapdoor", "position": [0, 1, 3], "collider": {} },
			{ "name": "Disarm", "components": { {{C("disarmAtrap", "disarmNumber=Number DisarmNumber=Number DisarmText=Label soundHolder=Hum removeTrap=removed")}} } },
			{ "name": "Number", "components": { "GUIText": {} } }, { "name": "Label", "active": false },
			{ "name": "Hum", "components": { "AudioSource": { "clip": "disarming" }, "playDisarmTrapSound": {} } } ] }
			""", $"""
			set Disarm disarmAtrap disarmPercent 100
			touch 400 240 Stationary
			frames 100
			touch 420 240 Moved
			frames 20
			print Disarm disarmAtrap disarmPercent
			{Show("Label")}touch 400 240 Ended
			frames 1
			print Number GUIText text
			{Show("Label")}touch 400 240 Stationary
			frames 200
			{Show("Door")}touch 400 240 Stationary
			frames 1
			""");
		// 100 still frames took the count from 100 to 50, and the 20 frames with a moving touch
		// left it there. After release the number shows 100 again. The 200 still frames that
		// follow are just enough to reach 0, and the door is removed on the following frame.
		Assert.Equal("50", Host.Value(output, "Disarm disarmAtrap disarmPercent"));
		Assert.Equal(new[] { "True", "False" }, Shown(output, "Label"));
		Assert.Equal("100", Host.Value(output, "Number GUIText text"));
		Assert.Equal("True", Shown(output, "Door")[0]);
		Assert.Null(Engine.Named("Door"));
		// There is one humming sound per hold and a single removal sound.
		Assert.Equal(2, Count(output, "sound disarming"));
		Assert.Equal(1, Count(output, "sound removed"));
	}

	[Fact]
	public void Respawn_SprungBearTrapComesBackAtItsSpawnPoint ()
	{
		const string count = "print TrapSpot Transform childCount\n";
		// The first walk springs the trap at z 10. At 0.1 s a frame, 1000 frames are 100 s and no
		// trap is back yet. 250 more frames, 125 s in all, bring one clone at the spawn point, and
		// the last walk springs that clone.
		string output = Play(Game($$"""
			{ "name": "TrapSpot", "components": { {{C("checkBeartrap", "newBeartrap=TrapPrefab BearTrapSpawnPoint=TrapSpawn")}} } },
			{ "name": "Trap", "parent": "TrapSpot", "position": [0, 0, 10], {{trap}} },
			{ "name": "TrapPrefab", "prefab": true, {{trap}} }, { "name": "TrapSpawn", "position": [0, 0, 10] }
			"""), "frames 1\n" + Walk(10) + Walk(0) + "frames 1000 0.1\n" + count + "frames 250 0.1\n" + count + Walk(10) + "print Player healthSystem health\n");
		Assert.Equal(new[] { "0", "1" }, All(output, "TrapSpot Transform childCount"));
		Assert.Equal(new Vector3(0, 0, 10), Engine.Named("TrapPrefab(Clone)").transform.position);
		// Two sprung traps leave the player with 20 health.
		Assert.Equal("20", Host.Value(output, "Player healthSystem health"));
	}

	[Fact]
	public void Respawn_SpawnersWait100sAndSpikePlates10sWithoutDoubling ()
	{
		const string counts = "print Coins Transform childCount\nprint Plates Transform childCount\n";
		// One-second frames put the prints at 9, 12, 98, 102 and 302 s. Plates return between 9
		// and 12 s, coins return between 98 and 102 s, and neither count rises past 1.
		string output = Play($$"""
			{ "objects": [ { "name": "Spot", "position": [1, 0, 2] }, { "name": "Coin", "prefab": true }, { "name": "Plate", "prefab": true },
			{ "name": "Coins", "components": { {{C("checkIfMyntDestroyed", "newMynt=Coin myntSpawnPoint=Spot")}} } },
			{ "name": "Plates", "components": { {{C("checkSpikPlatta", "newSpikPlatta=Plate SpikPlattaSpawnPoint=Spot")}} } } ] }
			""", "frames 9 1\n" + counts + "frames 3 1\n" + counts + "frames 86 1\n" + counts + "frames 4 1\n" + counts + "frames 200 1\n" + counts);
		Assert.Equal(new[] { "0", "0", "0", "1", "1" }, All(output, "Coins Transform childCount"));
		Assert.Equal(new[] { "0", "1", "1", "1", "1" }, All(output, "Plates Transform childCount"));
	}

	[Fact]
	public void Respawn_RandomPlacementKeepsRedrawing ()
	{
		(string place, string script, int count)[] spots = { ("myntPlace", "randomMyntPlacering", 3), ("bearTrapPlace", "randomBearTrapPlacering", 2),
			("scareDollPlace", "randomScareDollPlace", 2) };
		// Each spot's objects are named place1 to placeN, followed by a holder named place whose
		// fields reference them.
		string objects = string.Concat(spots.SelectMany(s => Enumerable.Range(1, s.count).Select(n => $$"""{ "name": "{{s.place}}{{n}}" },""")
			.Append($$"""{ "name": "{{s.place}}", "components": { {{C(s.script, string.Join(" ", Enumerable.Range(1, s.count).Select(n => $"{s.place}{n}={s.place}{n}")))}} } },""")));
		string prints = string.Concat(spots.Select(s => $"print {s.place} {s.script} randomNumber\n" + Show(Enumerable.Range(1, s.count).Select(n => s.place + n).ToArray())));
		// seed fixes the random draws. The prints come after 100 s and then five more times at 200
		// s intervals.
		string output = Play("{ \"objects\": [" + objects + "] }", "seed 5\nframes 100 1\n" + prints + string.Concat(Enumerable.Repeat("frames 200 1\n" + prints, 5)));
		foreach ((string place, string script, int count) in spots)
		{
			string[] drawn = All(output, place + " " + script + " randomNumber");
			for (int n = 1; n <= count; n++)
				Assert.Equal(drawn.Select(d => d == n.ToString() ? "True" : "False"), Shown(output, place + n));
			// The five later draws must not all be the same number.
			Assert.True(drawn.Skip(1).Distinct().Count() > 1, place + " stopped drawing: " + string.Join(" ", drawn));
		}
	}

	/// <summary>The one clone a room event spawned, checked against the room on both monitors.</summary>
	static void AssertSpawnedInShownRoom ()
	{
		// Single throws unless exactly one clone exists. For a clone named "Spawn3(Clone)",
		// name[5] is '3', so its parent must be an SP3_ point. If that point is SP3_27, both
		// monitors must show a texture named room27.
		GameObject spawned = Engine.Objects.Single(o => o.name.EndsWith("(Clone)"));
		string point = spawned.transform.parent.name;
		Assert.Equal("SP" + spawned.name[5] + "_", point.Substring(0, 4));
		foreach (string screen in new[] { "ScreenL", "ScreenR" })
			Assert.Equal("room" + point.Substring(4), Engine.Named(screen).renderer.material.mainTexture.name);
	}

	[Fact]
	public void Clock_RunsARoomEventAndDeathSavesTheRecord ()
	{
		// 305 one-second frames make 5 min 5 s, shown as "05" and ":05", with a room event already
		// under way. Zero health then saves 5 minutes as the new record.
		string output = Play(Game(), $"""
			frames 305 1
			print ClockM GUIText text
			print ClockS GUIText text
			{Show("RecText")}set Player healthSystem health 0
			frames 4 1
			{Show("Record")}print NewM GUIText text
			frames 1 1
			print NewEnd GUIText text
			""");
		Assert.Equal("05", Host.Value(output, "ClockM GUIText text"));
		Assert.Equal(":05", Host.Value(output, "ClockS GUIText text"));
		Assert.Equal("True", Shown(output, "RecText")[0]);
		AssertSpawnedInShownRoom();
		Assert.Equal("True", Shown(output, "Record")[0]);
		Assert.Equal("05", Host.Value(output, "NewM GUIText text"));
		Assert.Equal("05", Host.Value(output, "NewEnd GUIText text"));
		Assert.Equal(5, PlayerPrefs.GetInt("saveMinutes"));
	}

	[Fact]
	public void Clock_RoomEventSchedule ()
	{
		string state = "print Timer timeInHouseCounter numRoom\n" + Show("RecText");
		const string hunger = "print Timer hungerSystem hungerSpeed\nprint Timer timeInHouseCounter randomOnOff\n";
		// The prints fall at 301, 303, 305, 313 and 315 s, and hunger is then read at 482 and 962
		// s.
		string output = Play("{ \"objects\": [" + Clock() + "] }", "frames 301 1\n" + state + "frames 2 1\n" + state + "frames 2 1\n" + state
			+ "frames 8 1\n" + state + "frames 2 1\n" + state + "frames 167 1\n" + hunger + "frames 480 1\n" + hunger);
		string[] room = All(output, "Timer timeInHouseCounter numRoom");
		Assert.NotEqual("0", room[0]);
		// The room number stays set through 303 s and is cleared by 305 s. RecText stays shown
		// through 313 s and is hidden by 315 s.
		Assert.Equal(new[] { room[0], room[0], "0", "0", "0" }, room);
		Assert.Equal(new[] { "True", "True", "True", "True", "False" }, Shown(output, "RecText"));
		// Hunger speed goes from 6 at 482 s to 7 at 962 s, randomOnOff stays false, and ScreenL
		// ends on the hotel image.
		Assert.Equal(new[] { "6", "7" }, All(output, "Timer hungerSystem hungerSpeed"));
		Assert.Equal(new[] { "False", "False" }, All(output, "Timer timeInHouseCounter randomOnOff"));
		Assert.Equal("hotel", Engine.Named("ScreenL").renderer.material.mainTexture.name);
		Assert.Equal(2, Engine.Objects.Count(o => o.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void Clock_BestTimeComparesHoursFirst ()
	{
		string die = "set Player healthSystem health 0\nframes 4 1\n" + Show("Record", "BestShown");
		// 3660 s is 1 h 1 min, which sets a first record. The level list supplies a "Menu" scene.
		// After 7 more frames the clock is set to 30 minutes, more minutes than the record's 1 but
		// fewer hours, so hours decide and the record must stand.
		string output = Play(Game(), "frames 3660 1\n" + die + "print NewH GUIText text\nframes 7 1\n"
			+ "set Timer timeInHouseCounter timerMinutes 30\n" + die + "print BestH GUIText text\nprint BestM GUIText text\n", ("Menu", Game()));
		Assert.Equal("1 h", Host.Value(output, "NewH GUIText text"));
		Assert.Equal(new[] { "True", "False" }, Shown(output, "Record"));
		Assert.Equal(new[] { "False", "True" }, Shown(output, "BestShown"));
		Assert.Equal("01", Host.Value(output, "BestH GUIText text"));
		Assert.Equal("01", Host.Value(output, "BestM GUIText text"));
	}

	/// <summary>
	/// Sets health to 50 one frame in, then waits 150 frames before the first tap.
	/// </summary>
	const string health50 = "frames 1\nset Player healthSystem health 50\nframes 150\n";

	static string Tap (string xy)
	{
		// These taps act on release, where BuildingTests taps on Began.
		return $"touch {xy} Ended\nframes 1\n";
	}

	[Fact]
	public void Reward_VideoGivesAGift ()
	{
		// The tap at 280 384 opens the reward offer, and Yes at 240 240 plays the ad. With Ads in
		// the scene, the ad reports a reward once, and GiftOk at 400 96 collects the gift.
		string output = Play(Game("""{ "name": "Ads", "components": { "StartTheApp": {} } }"""), health50 + Tap("280 384") + Show("RewardMenu", "Eat")
			+ Tap("240 240") + Show("Gift", "RewardMenu", "VideoBox") + "frames 1\nprint Gift randomGift randomNumber\n" + Tap("400 96")
			+ "print Eat EatApple appleCount\nprint Coins myntCounter myntCount\nprint Player healthSystem health\n" + Show("Gift", "Eat"));
		Assert.Equal(new[] { "True", "False" }, Shown(output, "RewardMenu"));
		Assert.Equal(new[] { "False", "True" }, Shown(output, "Eat"));
		Assert.Equal(1, Count(output, "ad rewarded"));
		Assert.Equal(new[] { "True", "False" }, Shown(output, "Gift"));
		Assert.Equal("False", Shown(output, "VideoBox")[0]);
		string gift = Host.Value(output, "Gift randomGift randomNumber");
		// randomNumber picks the gift: 1 gives 2 apples, 2 gives 2 coins, and 3 restores health to
		// 100. The other two values stay where they started.
		Assert.Equal(gift == "1" ? "2" : "0", Host.Value(output, "Eat EatApple appleCount"));
		Assert.Equal(gift == "2" ? "2" : "0", Host.Value(output, "Coins myntCounter myntCount"));
		Assert.Equal(gift == "3" ? "100" : "50", Host.Value(output, "Player healthSystem health"));
		// The game clock runs at normal speed again once the menus close.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Reward_OfferRefusedWhileAnyManiacSeesThePlayer ()
	{
		string commands = health50;
		// For each maniac in turn, its seePlayer is set, the offer is tapped, and the flag is
		// cleared again.
		foreach (string maniac in new[] { "M1 AIfollow", "M2 AIfollow2", "M3 AIfollow3" })
			commands += $"set {maniac} seePlayer true\n" + Tap("280 384") + Show("RewardMenu", "Attack") + $"set {maniac} seePlayer false\n";
		// After 200 frames the warning is hidden, and with nobody watching the same tap opens the
		// offer.
		string output = Play(Game(), commands + "frames 200\n" + Show("Attack") + Tap("280 384") + Show("RewardMenu"));
		Assert.Equal(new[] { "False", "False", "False", "True" }, Shown(output, "RewardMenu"));
		Assert.Equal(new[] { "True", "True", "True", "False" }, Shown(output, "Attack"));
		Assert.Equal(3, Count(output, "You are under attack!!"));
	}

	[Fact]
	public void Reward_NoAdShowsTheNetworkNoticeAndNoDeclinesForGood ()
	{
		string menus = Show("NetMenu", "Yes", "No");
		// With no Ads object, the Yes tap brings up the network notice and hides Yes and No. NetOk
		// at 400 144 closes the notice and brings them back. No at 560 240 closes the offer, and a
		// later drop to 40 health must not bring the video box back.
		string output = Play(Game(), health50 + Tap("280 384") + Tap("240 240") + menus + Tap("400 144") + menus + Tap("560 240")
			+ Show("RewardMenu", "Eat") + "set Player healthSystem health 40\nframes 5\n" + Show("VideoBox"));
		Assert.DoesNotContain("ad rewarded", output);
		Assert.Equal(new[] { "True", "False" }, Shown(output, "NetMenu"));
		Assert.Equal(new[] { "False", "True" }, Shown(output, "Yes"));
		Assert.Equal(new[] { "False", "True" }, Shown(output, "No"));
		Assert.Equal(new[] { "False", "True", "False" }, Shown(output, "RewardMenu").Concat(Shown(output, "Eat")).Concat(Shown(output, "VideoBox")));
		Assert.Equal(1f, Time.timeScale);
	}
}
