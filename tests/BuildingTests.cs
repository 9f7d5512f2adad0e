/*
 * Plays scenes written as JSON strings through Host.Play and checks the lines that come out:
 * printed member values, "sound" and "anim" lines, and the objects that Engine still holds once
 * play ends. Scene, Part, Walker and Floor build the scenes. Commands are text lines such as
 * touch, frames, set and print, and Tap, Stick and Press are ready-made pieces of them. Colliders
 * are axis-aligned boxes, so each test places its objects by hand either on or off the tap ray and
 * either on or off the floor. SaveSensitivityData.sliderValue is static and outlives a test, so
 * tests that depend on it set it first and put it back to 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Walking and looking, doors, the elevator and combined meshes, played from taps, swipes and overlaps.</summary>
public class BuildingTests
{
	/// <summary>
	/// The camera stands at height 1 over the origin. Parts and doors placed at [0,1,2] lie on the
	/// ray that a tap at the centre of the screen casts.
	/// </summary>
	const string Cam = """{ "name": "Main Camera", "tag": "MainCamera", "position": [0, 1, 0], "components": { "Camera": {} } }""";
	/// <summary>
	/// Tap begins a touch at 400 240, the centre of the 800 by 480 screen, and Stick begins one at
	/// 100 100, from which the walking tests drag. Each runs one frame so that the touch is handled
	/// before the next command.
	/// </summary>
	const string Tap = "touch 400 240 Began\nframes 1\n";
	const string Stick = "touch 100 100 Began\nframes 1\n";

	static string Scene (params string[] objects)
	{
		// Callers pass whole objects with no trailing commas, and this joins them with commas into
		// the scene's objects array.
		return "{ \"objects\": [" + string.Join(",\n", objects) + "] }";
	}

	/// <summary>An object with a small box, parked out of the camera's reach until a test moves it in front.</summary>
	static string Part (string name, string tag, string components, string animations = "{}")
	{
		// The $$ raw string keeps single braces as JSON and interpolates {{name}}. The box is 0.5
		// by 0.5 by 0.2, so parked at [0,9,9] it spans y 8.75 to 9.25, far above a ray from the
		// camera at height 1.
		return $$"""{ "name": "{{name}}", "tag": "{{tag}}", "position": [0, 9, 9], "collider": { "size": [0.5, 0.5, 0.2] }, "animations": {{animations}}, "components": {{components}} }""";
	}

	/// <summary>Moves a part in front of the camera, taps it and parks it again.</summary>
	static string Press (string name)
	{
		// At [0,1,2] the part's box spans z 1.9 to 2.1, right on the centre ray. Parking it again
		// afterwards keeps it from catching taps meant for the next part.
		return "set " + name + " Transform position [0,1,2]\n" + Tap + "set " + name + " Transform position [0,9,9]\n";
	}

	static int Count (string output, string line)
	{
		// Counts only whole lines equal to line, after dropping a trailing carriage return, so
		// longer lines that merely contain it do not count.
		return output.Split('\n').Count(l => l.TrimEnd('\r') == line);
	}

	static Color Colour (string name)
	{
		// Read after Host.Play returns, from the objects that Engine still holds.
		return Engine.Named(name).renderer.material.color;
	}

	// Walking and looking

	static string Walker (params string[] floors)
	{
		// The player stands at [0,1,0] with a 1 by 2 by 1 controller box, so it spans y 0 to 2 and
		// its bottom rests on the floors' top at y 0. Move's 0.05 margin counts that contact as
		// touching, which reports the floor to the player's scripts. The camera is a child 0.5
		// above the player, HeadBob carries the bob animation, and Settings runs whenSceneStart,
		// which applies the sensitivity.
		return Scene(floors.Append("""
			{ "name": "Player", "position": [0, 1, 0], "components": { "CharacterController": {}, "AudioSource": {}, "FPSControllerNEW": {},
				"Footsteps": { "footstepConcrete": "StepConcrete", "footstepCarpet": "StepCarpet", "footstepStairs": "StepStairs", "headBob": "HeadBob" } } },
			{ "name": "Main Camera", "tag": "MainCamera", "parent": "Player", "position": [0, 0.5, 0], "components": { "Camera": {}, "CameraFollowExample": { "YawSpeed": 1, "PitchSpeed": 1 } } },
			{ "name": "HeadBob", "animations": { "HeadBobAnimation": 0.5 } },
			{ "name": "Settings", "components": { "whenSceneStart": {} } }
			""").ToArray());
	}

	static string Floor (string tag, int z)
	{
		// Each floor is a 20 by 1 by 4 box centred at y -0.5, so its top is at y 0 and it covers z
		// from z-2 to z+2. Floors at z 0, 4 and 8 therefore meet edge to edge, and each floor's
		// name and tag are both its surface.
		return $$"""{ "name": "{{tag}}", "tag": "{{tag}}", "position": [0, -0.5, {{z}}], "collider": { "size": [20, 1, 4] } }""";
	}

	[Fact]
	public void Walking_StickWalksAtItsSpeedsWithFootstepsAndSwipeTurnsView ()
	{
		// A slider of 0 is below 10, so the camera turns at the default 150 and 75 that the
		// eulerAngles checks below are worked from.
		SaveSensitivityData.sliderValue = 0;
		string output = Host.Play(Walker(Floor("Concrete", 0)), Stick + """
			touch 100 148 Moved
			frames 50
			touch 52 52 Moved
			frames 50
			print Player Transform position
			print Player AudioSource isPlaying
			frames 1
			print Player AudioSource isPlaying
			print HeadBob Animation isPlaying
			touch 700 240 Moved 80 48
			frames 1
			print Player Transform eulerAngles
			print "Main Camera" Transform eulerAngles
			""");
		// 1 s forward at 4, then 1 s back at 2 and left at 3.
		Assert.Equal("(-3.0, 1.0, 2.0)", Host.Value(output, "Player Transform position"));
		// Two seconds of walking on one surface yield a single StepConcrete line, so the step clip
		// is started once, not once per step.
		Assert.Equal(1, Count(output, "sound StepConcrete"));
		Assert.Contains("anim HeadBob HeadBobAnimation", output);
		// isPlaying is printed both before and after one last frame. True must appear among the
		// prints, and the value that Host.Value reads must be False, the same way the door tests
		// read the later tag.
		Assert.Equal("False", Host.Value(output, "Player AudioSource isPlaying"));
		Assert.Contains("Player AudioSource isPlaying = True", output);
		Assert.Equal("False", Host.Value(output, "HeadBob Animation isPlaying"));
		// 80 of 800 px at 150 turns 15 degrees; 48 of 480 px at 75 pitches 7.5.
		Assert.Equal("(0.0, 15.0, 0.0)", Host.Value(output, "Player Transform eulerAngles"));
		Assert.Equal("(7.5, 15.0, 0.0)", Host.Value(output, "Main Camera Transform eulerAngles"));
		// Any line containing "exception" means that a script threw during play.
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Walking_FootstepsSwitchClipWithSurfaceAndStartAgainAfterStop ()
	{
		// With floors at z 0, 4 and 8, walking forward for 100 frames crosses concrete (up to z
		// 2), then carpet (z 2 to 6), then stairs (from z 6). A fresh touch and drag then walks on
		// the stairs again after the stop.
		string output = Host.Play(Walker(Floor("Concrete", 0), Floor("Carpet", 4), Floor("Stairs", 8)), Stick + """
			touch 100 148 Moved
			frames 100
			frames 1
			touch 100 100 Began
			frames 1
			touch 100 148 Moved
			frames 5
			print Player Footsteps walkingStairs
			""");
		// IndexOf gives -1 for a missing line, so checking concrete first and chaining the
		// comparisons demands all three sounds, in surface order.
		int concrete = output.IndexOf("sound StepConcrete"), carpet = output.IndexOf("sound StepCarpet");
		Assert.True(concrete >= 0 && concrete < carpet && carpet < output.IndexOf("sound StepStairs"));
		Assert.Equal(1, Count(output, "sound StepCarpet"));
		// The stairs clip is heard twice: once on reaching the stairs and once when walking
		// resumes after the stop.
		Assert.Equal(2, Count(output, "sound StepStairs"));
		Assert.Equal("True", Host.Value(output, "Player Footsteps walkingStairs"));
	}

	[Fact]
	public void Walking_SensitivityUnder10GivesDefaultsElseValueAndHalf ()
	{
		// A single camera holds both CameraFollowExample and whenSceneStart, so the first frame
		// sets its speeds from the slider.
		string scene = Scene("""{ "name": "Main Camera", "components": { "CameraFollowExample": { "YawSpeed": 1, "PitchSpeed": 1 }, "whenSceneStart": {} } }""");
		const string look = "frames 1\nprint \"Main Camera\" CameraFollowExample YawSpeed\nprint \"Main Camera\" CameraFollowExample PitchSpeed\n";
		// The finally block returns the static slider to 0 even if an assertion fails, because the
		// walking test relies on the default speeds.
		try
		{
			SaveSensitivityData.sliderValue = 9.9f;
			string low = Host.Play(scene, look);
			SaveSensitivityData.sliderValue = 10;
			string high = Host.Play(scene, look);
			// 9.9 is under 10, so the defaults of 150 and 75 apply. At 10, yaw takes the slider
			// value and pitch takes half of it, 5.
			Assert.Equal("150", Host.Value(low, "Main Camera CameraFollowExample YawSpeed"));
			Assert.Equal("75", Host.Value(low, "Main Camera CameraFollowExample PitchSpeed"));
			Assert.Equal("10", Host.Value(high, "Main Camera CameraFollowExample YawSpeed"));
			Assert.Equal("5", Host.Value(high, "Main Camera CameraFollowExample PitchSpeed"));
		}
		finally
		{
			SaveSensitivityData.sliderValue = 0;
		}
	}

	// Doors

	static readonly string Doors = Scene(Cam, """
		{ "name": "Ctrl", "components": { "OpenDoors": { "innerDoorOpen": "DoorOpen", "innerDoorClose": "DoorClose", "hissKnappBV": "Knapp" } } },
		{ "name": "Knapp", "components": { "MeshRenderer": {} } },
		{ "name": "Door", "tag": "innerdoorHClosed", "position": [0, 1, 2], "collider": { "size": [2, 2, 0.2] },
			"animations": { "InnerDoorHOpen": 1, "InnerDoorHClose": 1 }, "components": { "OpenCloseDoor": {} } },
		{ "name": "DoorV", "tag": "innerdoorVClosed", "position": [5, 1, 2], "collider": { "size": [2, 2, 0.2] },
			"animations": { "InnerDoorVOpen": 1, "InnerDoorVClose": 1 }, "components": { "OpenCloseDoorV": {} } },
		{ "name": "Doorway", "position": [0, 0, -5], "collider": { "size": [2, 2, 1], "trigger": true },
			"components": { "SafetyDoorTrigger": { "door": "Door" }, "SafetyDoorVTrigger": { "door": "DoorV" } } },
		{ "name": "Maniac", "tag": "Maniac", "position": [0, 0, -20], "collider": {} },
		{ "name": "Arm", "position": [5, 1, 9], "collider": { "trigger": true }, "components": { "ManiacArmSmash": { "smashSound": "Smash" } } }
		""");

	/// <summary>
	/// Door stands on the centre ray at [0,1,2] and swings for 1 s each way. DoorV stands at x 5,
	/// off the ray, and only Arm reaches it. Maniac and Arm wait far away until a test moves them.
	/// </summary>
	[Fact]
	public void Doors_TapOpensAndClosesInnerDoorWithTagFollowing ()
	{
		// 150 frames are three seconds at 50 frames a second and outlast the 1 s swing. Each print
		// therefore sees the settled tag: open after the first tap and closed after the second.
		string output = Host.Play(Doors, Tap + "frames 150\nprint Door GameObject tag\n" + Tap + "frames 150\nprint Door GameObject tag\n");
		Assert.Contains("Door GameObject tag = innerdoorHOpen", output);
		Assert.Equal("innerdoorHClosed", Host.Value(output, "Door GameObject tag"));
		// The "\n" inside each pattern requires the sound line to be followed directly by its
		// animation line, and close > open keeps the two pairs in order.
		int open = output.IndexOf("sound DoorOpen\nanim Door InnerDoorHOpen"), close = output.IndexOf("sound DoorClose\nanim Door InnerDoorHClose");
		Assert.True(open >= 0 && close > open);
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Doors_TagChangesOnlyAfterSwingAndFarDoorsIgnoreTaps ()
	{
		// The second tap comes 51 frames after the first, while the door is mid-swing. It must be
		// ignored, and the tag reads Untagged at that point and innerdoorHOpen 100 frames later.
		// Moved to z 4.1, the door's near face sits at z 4.0, and a tap at that distance must do
		// nothing.
		string output = Host.Play(Doors, Tap + "frames 50\n" + Tap + "print Door GameObject tag\nframes 100\nprint Door GameObject tag\n"
			+ "set Door Transform position [0,1,4.1]\n" + Tap + "frames 150\n");
		Assert.Contains("Door GameObject tag = Untagged", output);
		Assert.Equal("innerdoorHOpen", Host.Value(output, "Door GameObject tag"));
		Assert.Equal(1, Count(output, "sound DoorOpen"));
		Assert.DoesNotContain("sound DoorClose", output);
	}

	[Fact]
	public void Doors_ManiacHeldUnder10sInDoorwayDoesNotForceDoor ()
	{
		// Each stay in the doorway is 18 frames of 0.5 s, which is 9 s. The two stays are split by
		// one frame with the maniac away.
		string output = Host.Play(Doors, """
			set Maniac Transform position [0,0,-5]
			frames 18 0.5
			set Maniac Transform position [0,0,-20]
			frames 1 0.5
			set Maniac Transform position [0,0,-5]
			frames 18 0.5
			print Doorway SafetyDoorTrigger stuckTimer
			frames 4 0.5
			""");
		// mark is the timer's print after the second stay. IndexOf gives -1 for an absent line, so
		// the next checks demand that both doors do open, and only in the 4 frames after the
		// print.
		int mark = output.IndexOf("stuckTimer = 1.5");
		Assert.True(mark > 0);
		Assert.True(output.IndexOf("anim Door InnerDoorHOpen") > mark);
		Assert.True(output.IndexOf("anim DoorV InnerDoorVOpen") > mark);
	}

	[Fact]
	public void Doors_ArmTakes20FromClosedDoorAndBreaksItOnlyAtZero ()
	{
		// Moving Arm into DoorV's box and back out again, one frame each way, makes every hit a
		// fresh entry into the trigger.
		const string hit = "set Arm Transform position [5,1,2]\nframes 1\nset Arm Transform position [5,1,9]\nframes 1\n";
		// Health is set to 40 so that two hits of 20 reach zero. The first print shows 20, the
		// door breaks open only after that print, and the third hit comes after the 150-frame
		// swing.
		string output = Host.Play(Doors, "frames 1\nset DoorV OpenCloseDoorV doorHealth 40\n" + hit
			+ "print DoorV OpenCloseDoorV doorHealth\n" + hit + "frames 150\n" + hit + "print DoorV GameObject tag\n");
		Assert.Contains("DoorV OpenCloseDoorV doorHealth = 20", output);
		int broken = output.IndexOf("anim DoorV InnerDoorVOpen");
		Assert.True(broken > output.IndexOf("doorHealth = 20"));
		// The open door takes no more hits.
		Assert.Equal(2, Count(output, "sound Smash"));
		Assert.Equal("innerdoorVOpen", Host.Value(output, "DoorV GameObject tag"));
	}

	// Elevator

	const string Lift = """{ "HissDoorOpen": 1, "HissDoorClose": 1 }""";

	/// <summary>
	/// Hiss rides one floor in 5 s and two floors in 10 s. Player and SafetyFloor share [5,0,0] and
	/// both have unit boxes, so the player starts inside the safety trigger. The shaft doors and
	/// buttons are Parts, parked until Press brings them onto the tap ray, and OpenDoors maps
	/// hissDoorPL1 and hissDoorPL2 to HissDoorFL1 and HissDoorFL2.
	/// </summary>
	static readonly string Elevator = Scene(Cam, """
		{ "name": "Ctrl", "components": {
			"OpenDoors": { "hissButton": "Click", "hissDoorOpen": "HissOpen", "hissDoorClose": "HissClose", "hissKontroll": "Hiss", "hiss": "Hiss", "hissDoorTrigger": "HissTrigger",
				"hissDoorBF": "HissDoorBF", "hissDoorPL1": "HissDoorFL1", "hissDoorPL2": "HissDoorFL2", "hissKnappBV": "KnappBV", "hissKnappPL1": "KnappPL1", "hissKnappPL2": "KnappPL2",
				"hissDoorBV": "DoorBV", "hissDoorV1": "DoorV1", "hissDoorV2": "DoorV2" },
			"HissButtons": { "hissKnappLjud": "Click", "hissKontroll": "Hiss", "hissDoorTrigger": "HissTrigger", "knappUpp": "Upp", "knappNer": "Ner" } } },
		{ "name": "Hiss", "animations": { "HissUppPL1": 5, "HissUppPL2": 5, "HissNerPL1": 5, "HissNerBV": 5, "HissUppBVtillPL2": 10, "HissNerPL2tillBV": 10 },
			"components": { "AudioSource": {}, "Hisskontroll": { "hissKnappBV": "KnappBV", "hissKnappPL1": "KnappPL1", "hissKnappPL2": "KnappPL2", "hissLjud": "Ride", "hissLjudLong": "LongRide" } } },
		{ "name": "HissTrigger", "components": { "HissDoorTrigger": {} } },
		{ "name": "DoorBV", "components": { "openHissDoor": { "hissDoorOpen": "HissOpen" } } },
		{ "name": "DoorV1", "components": { "openHissDoor": { "hissDoorOpen": "HissOpen" } } },
		{ "name": "DoorV2", "components": { "openHissDoor": { "hissDoorOpen": "HissOpen" } } },
		{ "name": "Player", "tag": "Player", "position": [5, 0, 0], "collider": {} },
		{ "name": "SafetyFloor", "position": [5, 0, 0], "collider": { "trigger": true }, "components": { "safetyHissFloor": { "player": "Player" } } }
		""",
		Part("HissDoorBF", "hissdoorBFclosed", """{ "OpenClosehissBF": {} }""", Lift),
		Part("HissDoorFL1", "hissdoorFL1closed", """{ "OpenCloseHissFL1": {} }""", Lift),
		Part("HissDoorFL2", "hissdoorFL2closed", """{ "OpenCloseHissFL2": {} }""", Lift),
		Part("KnappBV", "hissButtonBF", """{ "MeshRenderer": {} }"""),
		Part("KnappPL1", "hissButtonPL1", """{ "MeshRenderer": {} }"""),
		Part("KnappPL2", "hissButtonPL2", """{ "MeshRenderer": {} }"""),
		Part("Upp", "hissButtonUpp", """{ "MeshRenderer": {} }"""),
		Part("Ner", "hissButtonDown", """{ "MeshRenderer": {} }"""));

	[Fact]
	public void Elevator_CallButtonBringsCarOpensDoorThatClosesItself ()
	{
		// 500 frames (10 s) cover the 5 s ride and the door opening. The further 700 frames let
		// the door close by itself.
		string output = Host.Play(Elevator, Press("KnappPL1") + """
			frames 500
			print Hiss Hisskontroll HissPL1
			print HissDoorFL1 GameObject tag
			print Player Transform position
			frames 700
			print HissDoorFL1 GameObject tag
			""");
		// Appending "\n" ends each match at a line end, so a line that merely begins with the
		// expected text does not pass.
		foreach (string line in new[] { "sound Click", "anim Hiss HissUppPL1", "sound Ride", "anim HissDoorFL1 HissDoorOpen", "sound HissOpen", "anim HissDoorFL1 HissDoorClose" })
			Assert.Contains(line + "\n", output);
		Assert.Equal("True", Host.Value(output, "Hiss Hisskontroll HissPL1"));
		Assert.Contains("HissDoorFL1 GameObject tag = hissdoorFL1open", output);
		Assert.Equal("hissdoorFL1closed", Host.Value(output, "HissDoorFL1 GameObject tag"));
		Assert.Equal(Color.green, Colour("KnappPL1"));
		Assert.Equal(Color.red, Colour("KnappBV"));
		// The player left standing on the safety floor is moved out.
		Assert.Equal("(0.1, 1.4, 5.9)", Host.Value(output, "Player Transform position"));
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Elevator_TwoFloorsTakeTheLongRideAnd14s ()
	{
		// At 50 frames a second, 650 frames are 13 s and 750 frames are 15 s, which brackets the
		// 14 s that two floors take.
		string output = Host.Play(Elevator, Press("KnappPL2") + "frames 650\nprint Hiss Hisskontroll checkFloor\nframes 100\nprint Hiss Hisskontroll HissPL2\n");
		Assert.Contains("anim Hiss HissUppBVtillPL2", output);
		Assert.Contains("sound LongRide", output);
		Assert.DoesNotContain("sound Ride", output);
		Assert.Equal("True", Host.Value(output, "Hiss Hisskontroll checkFloor"));
		Assert.Equal("True", Host.Value(output, "Hiss Hisskontroll HissPL2"));
		Assert.Contains("anim HissDoorFL2 HissDoorOpen", output);
	}

	[Fact]
	public void Elevator_WithoutHissOkButtonsClickButCarStays ()
	{
		// hissOK is cleared after the first frame, and then three buttons are pressed. Each one
		// clicks, but no ride starts and the car stays at the base floor.
		string output = Host.Play(Elevator, "frames 1\nset HissTrigger HissDoorTrigger hissOK false\n" + Press("KnappPL1") + Press("Upp") + Press("KnappBV")
			+ "frames 500\nprint Hiss Hisskontroll HissBF\n");
		Assert.Equal(3, Count(output, "sound Click"));
		Assert.Contains("Press Button Upp", output);
		Assert.DoesNotContain("anim Hiss", output);
		Assert.Equal("True", Host.Value(output, "Hiss Hisskontroll HissBF"));
		Assert.NotEqual(Color.green, Colour("KnappPL1"));
		Assert.NotEqual(Color.green, Colour("Upp"));
	}

	[Fact]
	public void Elevator_InCarUpButtonRidesFloorByFloorAndLocksWhileMoving ()
	{
		// 400 frames (8 s) let the first 5 s ride finish. The next two presses come a few frames
		// apart, so the second one lands while the car is moving and must neither click nor start
		// a ride.
		string output = Host.Play(Elevator, Press("Upp") + "frames 400\n" + Press("Upp") + Press("Upp") + "frames 400\nprint Hiss Hisskontroll HissPL2\n");
		int first = output.IndexOf("anim Hiss HissUppPL1");
		Assert.True(first >= 0 && first < output.IndexOf("anim Hiss HissUppPL2"));
		Assert.Equal(2, Count(output, "sound Click"));
		Assert.Equal("True", Host.Value(output, "Hiss Hisskontroll HissPL2"));
		Assert.Equal(Color.red, Colour("Upp"));
		Assert.Equal(Color.green, Colour("KnappPL2"));
	}

	[Fact]
	public void Elevator_ShaftDoorsAnswerOnlyOnTheCarsFloor ()
	{
		// The FL1 shaft door is pressed while the car is at the base floor, and it must not move.
		// After the call button, the base-floor door opens, and pressing that door closes it
		// again.
		string output = Host.Play(Elevator, Press("HissDoorFL1") + Press("KnappBV") + "frames 150\nprint HissDoorBF GameObject tag\n" + Press("HissDoorBF"));
		Assert.DoesNotContain("anim HissDoorFL1", output);
		Assert.Equal("hissdoorBFopen", Host.Value(output, "HissDoorBF GameObject tag"));
		Assert.Contains("anim HissDoorBF HissDoorOpen\nsound HissOpen", output);
		Assert.Contains("sound HissClose\nanim HissDoorBF HissDoorClose", output);
	}

	// Combining meshes

	[Fact]
	public void Combining_ChildMeshesBecomeOneWorldMeshOnParent ()
	{
		string output = Host.Play(Scene("""
			{ "name": "Wall", "position": [10, 0, 0], "components": { "CombineMesh": {} } },
			{ "name": "Brick1", "parent": "Wall", "position": [1, 0, 0], "components": { "MeshFilter": { "sharedMesh": "Box" } } },
			{ "name": "Brick2", "parent": "Wall", "position": [0, 2, 0], "scale": [2, 1, 1], "components": { "MeshFilter": { "sharedMesh": "Box" } } },
			{ "name": "Floor", "position": [0, 0, 5], "components": { "CombineMesh2": {} } },
			{ "name": "Tile", "parent": "Floor", "position": [0, 0, 1], "components": { "MeshFilter": { "sharedMesh": "Box" } } }
			"""), "frames 1\nprint Wall Transform position\nprint Brick1 GameObject activeSelf\nprint Wall GameObject activeSelf\nprint Floor GameObject activeSelf\n");
		// Child positions act as local here. The Box mesh reaches half a unit each way, so Brick1,
		// at Wall's x 10 plus 1, spans x 10.5 to 11.5, and Brick2, scaled 2, spans x 9 to 11 with
		// y up to 2.5. Two boxes of 8 vertices make 16. Tile, at Floor's z 5 plus 1, gives the
		// minimum z of 5.5.
		Vector3[] wall = Engine.Named("Wall").GetComponent<MeshFilter>().mesh.vertices, floor = Engine.Named("Floor").GetComponent<MeshFilter>().mesh.vertices;
		Assert.Equal(16, wall.Length);
		Assert.Equal(new[] { 9f, 11.5f, 2.5f }, new[] { wall.Min(v => v.x), wall.Max(v => v.x), wall.Max(v => v.y) });
		Assert.Equal(5.5f, floor.Min(v => v.z));
		// The parent is moved to the origin so the world-space vertices stay where they were. The
		// children are switched off while the parents stay active.
		Assert.Equal("(0.0, 0.0, 0.0)", Host.Value(output, "Wall Transform position"));
		Assert.Equal("False", Host.Value(output, "Brick1 GameObject activeSelf"));
		Assert.Equal("True", Host.Value(output, "Wall GameObject activeSelf"));
		Assert.Equal("True", Host.Value(output, "Floor GameObject activeSelf"));
		// CombineMesh leaves a MeshCollider on its object, and CombineMesh2 does not.
		Assert.NotNull(Engine.Named("Wall").GetComponent<MeshCollider>());
		Assert.Null(Engine.Named("Floor").GetComponent<MeshCollider>());
		Assert.DoesNotContain("exception", output);
		// The collider takes the combined shape: a flight of stairs at z 4.25 to 5.75 is underfoot only once walked onto.
		string walk = Host.Play(Walker(Floor("Concrete", 0), """
			{ "name": "Flight", "tag": "Stairs", "components": { "CombineMesh": {} } },
			{ "name": "Step", "parent": "Flight", "position": [0, -0.45, 5], "scale": [4, 1, 1.5], "components": { "MeshFilter": { "sharedMesh": "Box" } } }
			"""), Stick + "touch 100 148 Moved\nframes 25\nprint Player Footsteps stairsWalk\ntouch 100 148 Moved\nframes 25\nprint Player Footsteps stairsWalk\n");
		// The MeshCollider bounds the combined mesh, so the step spans z 4.25 to 5.75 with its top
		// at y 0.05. After 25 frames the player is at z 2 and its box ends at 2.5, still short of
		// the step even with Move's 0.05 margin. After 50 frames it is at z 4, its box from 3.5 to
		// 4.5 overlaps the step, and its bottom at y 0 lies under the step's top.
		Assert.Equal(1, Count(walk, "Player Footsteps stairsWalk = False"));
		Assert.Equal("True", Host.Value(walk, "Player Footsteps stairsWalk"));
	}
}
