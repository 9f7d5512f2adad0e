using System.Linq;
using Xunit;

/// <summary>Jobs 11 to 15: health and death, hunger, eating an apple, picking up and buying, flashlight and night vision.</summary>
public class SurvivalTests
{
	// A tap at the screen centre (its ray goes straight ahead of the camera), on the apple button and on the lamp button.
	const string Tap = "frames 1\ntouch 400 240 Began\nframes 1\n";
	const string EatTap = "touch 80 240 Ended\nframes 1\n";
	const string LampTap = "touch 720 240 Ended\nframes 1 ";
	const string Spike = """{ "name": "Spike", "tag": "spikPlatta", "position": [10, 0, 0], "collider": { "size": [1, 0.2, 1], "trigger": true } },""";

	/// <summary>A GUITexture a tenth of the screen big, centred at the screen fraction "x, y".</summary>
	static string Gui (string name, string at, string components = "", string active = "true")
	{
		return $$"""{ "name": "{{name}}", "active": {{active}}, "position": [{{at}}, 0], "scale": [0.1, 0.1, 1], "components": { "GUITexture": {}{{components}} } },""";
	}

	static string Text (string name, string components = "", string active = "false")
	{
		return $$"""{ "name": "{{name}}", "active": {{active}}, "components": { "GUIText": {}{{components}} } },""";
	}

	/// <summary>A box in front of the camera (which looks along +Z from (0, 1.5, 0)) at distance z.</summary>
	static string Box (string name, string tag, float z, string animations = "{}")
	{
		return $$"""{ "name": "{{name}}", "tag": "{{tag}}", "position": [0, 1.5, {{z}}], "collider": { "size": [0.5, 0.5, 0.5] }, "animations": {{animations}} },""";
	}

	/// <summary>The player with health, camera, HUD, hunger, apples, coins, lamp, three maniacs and the clock, plus extra objects.</summary>
	static string World (string extra = "")
	{
		string bands = string.Concat(Enumerable.Range(1, 17).Select(i => $"\"health{i}\": \"h{i}\", "));
		string navs = string.Concat(Enumerable.Range(1, 14).Select(i => $$"""{ "name": "Nav{{i}}", "position": [50, 0, 0] },"""));
		string maniacs = string.Concat(new[] { "", "2", "3" }.Select(n => $$"""
			{ "name": "Maniac{{n}}", "position": [50, 0, 0], "animations": { "idle": 100, "Walk": 100 }, "components": { "NavMeshAgent": {},
				"AIfollow{{n}}": { "animationHolder": "Maniac{{n}}", "yellowRay1": "Maniac{{n}}", "breathSoundHolder": "Breath", "screamSoundHolder": "Breath" },
				"EnemyEye{{n}}": { "seePlayerAlarm": "Maniac{{n}}" } } },
			"""));
		return $$"""
			{ "index": 1, "objects": [ {{extra}} {{navs}} {{maniacs}}
			{ "name": "Player", "tag": "Player", "position": [0, 1, 0], "collider": { "size": [1, 2, 1] }, "components": { "AudioSource": {},
				"healthSystem": { "healthMeter": "HealthMeter", "healthFull": "full", {{bands}} "healthEmpty": "empty", "healthSpeed": 5, "spikPlattaHitSound": "spike",
					"bloodBorder": "Blood", "fadeBloodSpeed": 1, "joystickRing": "Ring", "joystick": "Stick", "swipeArea": "Swipe", "maniac1": "Maniac", "maniac2": "Maniac2",
					"maniac3": "Maniac3", "playerDieAnimation": "Main Camera", "blackScreen": "Black", "newTimeMinutes": "NewMin", "newTimeSeconds": "NewSec",
					"timeHolder": "Clock", "player": "Player", "videoBox": "VideoBox", "soundHolder": "Sounds" },
				"FPSControllerNEW": {}, "Footsteps": { "headBob": "Main Camera" },
				"pickUpObjects": { "appleCounter": "Apple", "MyntCounter": "Coins", "apple": "Bought", "appleSpawnPoint1": "Spawn", "appleMachineButton": "click",
					"appleMachineButtonBuy": "buy", "pickUpCoin": "coin", "pickUpApple": "pick", "bearTrap": "snap", "pickUpHealth": "heal", "openBox": "box",
					"haveNoCoinsText": "NoCoins", "player": "Player" } } },
			{ "name": "Main Camera", "tag": "MainCamera", "parent": "Player", "position": [0, 0.5, 0], "animations": { "PlayerDie": 1.5, "HeadBobAnimation": 1 },
				"components": { "Camera": {}, "CameraFollowExample": {} } },
			{{Gui("HealthMeter", "0.1, 0.9")}} {{Gui("Blood", "0.5, 0.5")}} {{Gui("VideoBox", "0.9, 0.9", "", "false")}}
			{ "name": "Ring" }, { "name": "Stick" }, { "name": "Swipe" }, { "name": "Black", "active": false }, { "name": "Record", "active": false },
			{{Text("NewMin")}} {{Text("NewSec")}} {{Text("NoFood", ", \"textInactivate\": {}")}} {{Text("NoCoins", ", \"textInactivate\": {}")}}
			{{Text("Clock", ", \"timeInHouseCounter\": { \"textTimerSeconds\": \"Clock\", \"textTimerMinutes\": \"Clock\", \"HtimeText\": \"Clock\", \"newTimeMinutes\": \"NewMin\", \"newTimeSeconds\": \"NewSec\", \"NewRecordText\": \"Record\" }", "true")}}
			{{Text("Coins", ", \"myntCounter\": { \"myntCountText\": \"Coins\" }", "true")}}
			{ "name": "Sounds", "components": { "AudioSource": {}, "soundEffects": { "appleSound": "crunch", "flashlight": "flashOn", "nightVision": "nvOn", "PlayerDie": "die" } } },
			{ "name": "Breath", "components": { "AudioSource": {}, "maniacBreath": {}, "MainManiacAudioControl": {} } },
			{{Gui("Hunger", "0.1, 0.8", """, "hungerSystem": { "hungerMeter": "Hunger", "hungerFull": "full", "hunger80": "h80", "hunger60": "h60", "hunger40": "h40", "hunger20": "h20", "hungerEmpty": "empty", "tomHungerMeter": "tom", "healthHolder": "Player" }""")}}
			{{Gui("Apple", "0.1, 0.5", """, "GUIText": {}, "EatApple": { "appleCountText": "Apple", "hungerMeter": "Hunger", "soundEffectsHolder": "Sounds", "HaveNoFoodText": "NoFood", "player": "Player" }""")}}
			{{Gui("Lamp", "0.9, 0.5", """, "PressLampButton": { "spotlight": "Spot", "nightVision": "NV", "ManiacEyeFW": "Maniac", "ManiacEyeBack": "Maniac", "Maniac2EyeFW": "Maniac2", "Maniac2EyeBack": "Maniac2", "Maniac3EyeFW": "Maniac3", "Maniac3EyeBack": "Maniac3", "Maniac": "Maniac", "Maniac2": "Maniac2", "Maniac3": "Maniac3", "nightVisionTexture": "nvIcon", "flashlightTexture": "flIcon", "button": "Lamp", "BatteryNightVision": "BatNV", "BatteryFlashlight": "BatFL", "batteryNightVisionText": "BatNV", "batteryFlashlightText": "BatFL", "batteryspeedDown": 1, "batteryspeedUp": 2, "batteryIcon": "Icon", "soundEffectsHolder": "Sounds", "player": "Player" }""")}}
			{ "name": "Spot" }, { "name": "NV", "active": false }, { "name": "Icon" }, {{Text("BatNV")}} {{Text("BatFL", "", "true")}}
			{ "name": "Spawn", "position": [0, 1.5, 3] },
			{ "name": "Bought", "prefab": true, "tag": "apple", "collider": { "size": [0.5, 0.5, 0.5] } } ] }
			""";
	}

	/// <summary>Every value the print commands printed for "OBJECT COMPONENT MEMBER", in order.</summary>
	static string[] Values (string output, string member)
	{
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(member + " = ")).Select(l => l.Substring(member.Length + 3)).ToArray();
	}

	static string[] Lines (string output, string start)
	{
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(start)).ToArray();
	}

	/// <summary>Asserts the value printed last for each "OBJECT COMPONENT MEMBER = VALUE".</summary>
	static void Last (string output, params string[] printed)
	{
		foreach (string p in printed)
			Assert.Equal(p, p.Remove(p.IndexOf(" = ")) + " = " + Host.Value(output, p.Remove(p.IndexOf(" = "))));
	}

	// Job 11: a spike plate costs 40, reddens the border, which fades; at 55 or below the video box shows.
	[Fact]
	public void SpikePlateCostsFortyReddensTheBorderAndShowsTheVideoBox ()
	{
		string output = Host.Play(World(Spike), """
			frames 1
			set Spike Transform position [0, 0.2, 0]
			frames 1
			print Player healthSystem health
			print Blood GUITexture color
			print VideoBox GameObject activeSelf
			frames 10
			print Blood GUITexture color
			set Spike Transform position [10, 0, 0]
			frames 1
			set Spike Transform position [0, 0.2, 0]
			frames 2
			print Player healthSystem health
			print VideoBox GameObject activeSelf
			""");
		Assert.Equal(new[] { "60", "20" }, Values(output, "Player healthSystem health"));
		Assert.Equal(new[] { "RGBA(0.500, 0.500, 0.500, 0.500)", "RGBA(0.500, 0.500, 0.500, 0.400)" }, Values(output, "Blood GUITexture color"));
		Assert.Equal(new[] { "False", "True" }, Values(output, "VideoBox GameObject activeSelf"));
		Assert.Equal(new[] { "sound spike", "sound spike" }, Lines(output, "sound"));
		Assert.DoesNotContain("exception", output);
	}

	// Job 12: hunger falls at hungerSpeed, the meter follows and flashes at 100; at 0 the player starves and health drains.
	[Fact]
	public void HungerFallsTheMeterFollowsAndStarvingDrainsHealth ()
	{
		string output = Host.Play(World(), """
			set Hunger hungerSystem hungerSpeed 100
			frames 10 0.1
			print Hunger hungerSystem hunger
			print Hunger GUITexture texture
			frames 30 0.1
			print Hunger GUITexture texture
			frames 9 0.1
			print Hunger GUITexture texture
			frames 1 0.1
			print Player healthSystem utsvulten
			frames 10 0.1
			print Hunger hungerSystem hunger
			print Player healthSystem health
			""");
		Assert.Equal(new[] { "400", "0" }, Values(output, "Hunger hungerSystem hunger"));
		Assert.Equal(new[] { "h80", "h20", "empty" }, Values(output, "Hunger GUITexture texture").Take(3));
		Last(output, "Player healthSystem utsvulten = True");
		Assert.InRange(float.Parse(Host.Value(output, "Player healthSystem health")), 94.9f, 95.1f);
	}

	// Job 13: a tap eats one apple: hunger back to 500, a sound, and no second apple within 2 s.
	[Fact]
	public void TappingTheAppleButtonEatsOneApple ()
	{
		string output = Host.Play(World(), $"""
			frames 1
			set Apple EatApple appleCount 2
			set Hunger hungerSystem hunger 150
			{EatTap}
			print Hunger hungerSystem hunger
			print Apple GUIText text
			{EatTap}
			print Apple EatApple appleCount
			frames 100
			{EatTap}
			print Apple EatApple appleCount
			""");
		Last(output, "Hunger hungerSystem hunger = 500", "Apple GUIText text = 1");
		Assert.Equal(new[] { "1", "0" }, Values(output, "Apple EatApple appleCount"));
		Assert.Equal(new[] { "sound crunch", "sound crunch" }, Lines(output, "sound"));
	}

	// Job 14: tapping an apple and a coin collects them; the machine sells an apple for the coin.
	[Fact]
	public void TapsCollectAnAppleAndACoinAndBuyAnApple ()
	{
		string output = Host.Play(World(Box("RedApple", "apple", 1.5f) + Box("Coin", "mynt", 2.5f) + Box("Machine", "appleButton1", 3.5f)),
			Tap + Tap + Tap + Tap + "print Apple EatApple appleCount\nprint Coins myntCounter myntCount\nprint Coins GUIText text");
		Last(output, "Apple EatApple appleCount = 2", "Coins myntCounter myntCount = 0", "Coins GUIText text = 0");
		Assert.Equal(new[] { "sound pick", "sound coin", "sound buy", "sound pick" }, Lines(output, "sound"));
		Assert.DoesNotContain("exception", output);
	}

	// Job 15: a tap switches to night vision (sight 7) and back to the flashlight (sight 20).
	[Fact]
	public void LampButtonSwitchesNightVisionAndFlashlight ()
	{
		string prints = """
			print Lamp PressLampButton lightOff
			print NV GameObject activeSelf
			print Spot GameObject activeSelf
			print Maniac2 EnemyEye2 eyeDistance
			print Maniac3 AIfollow3 yellowRayLenght
			print "Main Camera" Camera backgroundColor
			print Lamp GUITexture texture
			""";
		string output = Host.Play(World(), "frames 1\n" + LampTap + "\n" + prints + "\n" + LampTap + "\n" + prints);
		Assert.Equal(new[] { "True", "False" }, Values(output, "Lamp PressLampButton lightOff"));
		Assert.Equal(new[] { "True", "False" }, Values(output, "NV GameObject activeSelf"));
		Assert.Equal(new[] { "False", "True" }, Values(output, "Spot GameObject activeSelf"));
		Assert.Equal(new[] { "7", "20" }, Values(output, "Maniac2 EnemyEye2 eyeDistance"));
		Assert.Equal(new[] { "7", "20" }, Values(output, "Maniac3 AIfollow3 yellowRayLenght"));
		Assert.Equal(new[] { "RGBA(0.020, 0.537, 0.000, 1.000)", "RGBA(0.000, 0.000, 0.000, 1.000)" }, Values(output, "Main Camera Camera backgroundColor"));
		Assert.Equal(new[] { "flIcon", "nvIcon" }, Values(output, "Lamp GUITexture texture"));
		Assert.Equal(new[] { "sound nvOn", "sound flashOn" }, Lines(output, "sound"));
	}

	// Each band's top value shows that band and a quarter above it the band above; from 16.5 the meter flashes one band at a
	// time, and the next band's flash waits for the current one; the video box shows from 55.
	[Fact]
	public void HealthMeterBandsDangerFlashAndVideoBox ()
	{
		int[] bands = Enumerable.Range(3, 15).Reverse().ToArray();
		string set = "set Player healthSystem health {0}\nframes 1\nprint HealthMeter GUITexture texture\nprint VideoBox GameObject activeSelf\n";
		string output = Host.Play(World(), "frames 1\n" + string.Concat(bands.Select(k => string.Format(set, 5.5f * k + 0.25f) + string.Format(set, 5.5f * k)))
			+ "frames 9 0.1\nprint HealthMeter GUITexture texture\nset Player healthSystem health 11\nframes 9 0.1\nprint HealthMeter GUITexture texture\n"
			+ "set Player healthSystem health 5.5\nframes 18 0.1\nprint HealthMeter GUITexture texture");
		string[] expected = bands.SelectMany(k => new[] { k == 17 ? "full" : "h" + (k + 1), "h" + k }).Concat(new[] { "empty", "h2", "h1" }).ToArray();
		Assert.Equal(expected, Values(output, "HealthMeter GUITexture texture"));
		Assert.Equal(bands.SelectMany(k => new[] { (k < 10).ToString(), (k <= 10).ToString() }), Values(output, "VideoBox GameObject activeSelf"));
	}

	// At 0 the player dies once: maniacs give up, controls stop, taps do nothing, the time is saved after 3 s and the Menu
	// loads 6 s later and shows it.
	[Fact]
	public void DeathStopsThePlayerSavesTheTimeAndLoadsTheMenu ()
	{
		string menu = $$"""{ "objects": [ {{Text("BestMin", "", "true")}} {{Text("BestSec", ", \"showBestTime\": { \"newTimeMinutes\": \"BestMin\", \"newTimeSeconds\": \"BestSec\" }", "true")}} ] }""";
		string output = Host.Play(World(Spike), $"""
			frames 1 0.1
			set Maniac AIfollow seePlayer true
			set Apple EatApple appleCount 1
			set Player healthSystem health 30
			set Spike Transform position [0, 0.2, 0]
			frames 2 0.1
			{EatTap}
			{LampTap}0.1
			print Player GameObject tag
			print Maniac AIfollow seePlayer
			print "Main Camera" CameraFollowExample enabled
			print Player FPSControllerNEW forwardSpeed
			print Stick GameObject activeSelf
			print VideoBox GameObject activeSelf
			print Apple EatApple appleCount
			print Lamp PressLampButton lightOff
			frames 28 0.1
			print Black GameObject activeSelf
			frames 3 0.1
			print Black GameObject activeSelf
			print Record GameObject activeSelf
			frames 62 0.1
			print BestSec GUIText text
			""", ("Menu", menu));
		Assert.Equal(new[] { "sound spike", "sound die" }, Lines(output, "sound"));
		Assert.Single(Lines(output, "anim Main Camera PlayerDie"));
		Last(output, "Player GameObject tag = Untagged", "Maniac AIfollow seePlayer = False", "Main Camera CameraFollowExample enabled = False",
			"Player FPSControllerNEW forwardSpeed = 0", "Stick GameObject activeSelf = False", "VideoBox GameObject activeSelf = False",
			"Apple EatApple appleCount = 1", "Lamp PressLampButton lightOff = False", "Record GameObject activeSelf = True", "BestSec GUIText text = 03");
		Assert.Equal(new[] { "False", "True" }, Values(output, "Black GameObject activeSelf"));
		Assert.Single(Lines(output, "level Menu"));
		Assert.DoesNotContain("exception", output);
	}

	// Starving drains health at healthSpeed; an apple sets hunger to 500 and stops the drain.
	[Fact]
	public void EatingStopsTheStarvationDrain ()
	{
		string output = Host.Play(World(), $"""
			frames 1 0.1
			set Hunger hungerSystem hunger 0
			set Apple EatApple appleCount 1
			frames 10 0.1
			print Player healthSystem health
			{EatTap}
			frames 10 0.1
			print Player healthSystem health
			print Player healthSystem utsvulten
			print Hunger hungerSystem hunger
			""");
		float[] health = Values(output, "Player healthSystem health").Select(float.Parse).ToArray();
		Assert.InRange(health[0], 94.9f, 95.6f);
		Assert.InRange(health[1], health[0] - 0.7f, health[0]);
		Last(output, "Player healthSystem utsvulten = False", "Hunger hungerSystem hunger = 500");
	}

	// With no apples a tap shows the no-food text, which sinks and hides (back at its height) after 3 s.
	[Fact]
	public void EatingWithNoApplesShowsTheNoFoodText ()
	{
		string output = Host.Play(World(), $"""
			frames 1
			{EatTap}
			frames 100
			print NoFood GameObject activeSelf
			print NoFood Transform localPosition
			frames 55
			print NoFood GameObject activeSelf
			print NoFood Transform localPosition
			""");
		Assert.Contains("Dont have any apples", output);
		Assert.Equal(new[] { "True", "False" }, Values(output, "NoFood GameObject activeSelf"));
		Assert.Equal(new[] { "(0.0, -5.2, 0.0)", "(0.0, -5.1, 0.0)" }, Values(output, "NoFood Transform localPosition"));
		Assert.Empty(Lines(output, "sound"));
	}

	// With no coins the machine clicks, sells nothing and shows "no coins" for 3 s.
	[Fact]
	public void BuyingWithNoCoinsShowsTheNoCoinsText ()
	{
		string output = Host.Play(World(Box("Machine", "appleButton2", 2)), Tap + "print NoCoins GameObject activeSelf\nframes 160\nprint NoCoins GameObject activeSelf");
		Assert.Equal(new[] { "True", "False" }, Values(output, "NoCoins GameObject activeSelf"));
		Assert.Equal(new[] { "sound click" }, Lines(output, "sound"));
		Assert.Contains("You dont have any coins", output);
		Assert.DoesNotContain("exception", output);
	}

	// A bear trap costs 40 and is then passed through; a health pack refills to 100; a surprise box opens only once.
	[Fact]
	public void BearTrapHealthPackAndBoxActOnce ()
	{
		string output = Host.Play(World(Box("Trap", "beartrap", 1.5f, """{ "activateTrap": 1 }""") + Box("Pack", "health", 2.5f)
			+ Box("Chest", "surpriceBoxlucka1", 3.5f, """{ "openBox1": 1 }""")),
			Tap + "print Player healthSystem health\nprint Trap GameObject tag\n" + Tap + "print Player healthSystem health\n" + Tap + Tap + "print Chest GameObject tag");
		Assert.Equal(new[] { "60", "100" }, Values(output, "Player healthSystem health"));
		Last(output, "Trap GameObject tag = Untagged", "Chest GameObject tag = Untagged");
		Assert.Equal(new[] { "anim Trap activateTrap", "anim Chest openBox1" }, Lines(output, "anim").Where(l => !l.StartsWith("anim Maniac")));
		Assert.Equal(new[] { "sound snap", "sound heal", "sound box" }, Lines(output, "sound"));
	}

	// The mode in use drains its battery, the other recharges up to 100; an empty flashlight stays empty and turns the light
	// off and the maniacs' sight to 7 although the flashlight is the mode in use.
	[Fact]
	public void BatteriesDrainRechargeAndAnEmptyOneDarkens ()
	{
		string output = Host.Play(World(), $"""
			frames 10 1
			print BatFL GUIText text
			{LampTap}1
			frames 5 1
			print BatNV GUIText text
			print BatFL GUIText text
			{LampTap}1
			set Lamp PressLampButton batteryFlashlightNumber 0.5
			frames 3 1
			print Lamp PressLampButton batteryFlashlightNumber
			print Spot GameObject activeSelf
			print Maniac EnemyEye eyeDistance
			print Maniac2 AIfollow2 yellowRayLenght
			""");
		Assert.Equal(new[] { "90%", "100%" }, Values(output, "BatFL GUIText text"));
		Last(output, "BatNV GUIText text = 94%", "Lamp PressLampButton batteryFlashlightNumber = -0.5",
			"Spot GameObject activeSelf = False", "Maniac EnemyEye eyeDistance = 7", "Maniac2 AIfollow2 yellowRayLenght = 7");
	}

	// Under 10% the icon blinks in 1.6 s cycles, only for the battery of the mode in use.
	[Fact]
	public void BatteryIconBlinksUnderTenPercentOfTheModeInUse ()
	{
		string output = Host.Play(World(), $"""
			frames 1
			set Lamp PressLampButton batteryspeedUp 0
			set Lamp PressLampButton batteryFlashlightNumber 9.5
			frames 1 0.1
			print Icon GameObject activeSelf
			frames 9 0.1
			print Icon GameObject activeSelf
			frames 9 0.1
			print Icon GameObject activeSelf
			{LampTap}0.1
			frames 20 0.1
			print Icon GameObject activeSelf
			""");
		Assert.Equal(new[] { "False", "True", "False", "True" }, Values(output, "Icon GameObject activeSelf"));
	}
}
