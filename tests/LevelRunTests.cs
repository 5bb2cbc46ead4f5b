/*
 * Drives GameManagerzz through whole level runs. Level builds scene n with the manager, Run
 * advances 60 frames a second, and Press clicks buttons found by their style index in the
 * manager's 27-style skin. Levels are ended by setting the mission scripts' static success and
 * failure flags directly. Results are read from the drawn GUI, PlayerPrefs, Time.timeScale and the
 * scene numbers recorded in loads.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Jobs 7 to 12: GameManagerzz's run of a level, with CheckPoint, HeadLights and the positions scripts.</summary>
public class LevelRunTests : SceneTest
{
	[Fact]
	public void CountdownStartsWithTheControlsAndEndsInTheFailedMenu()
	{
		// At 60 frames a second the last frame takes this timer 0.0117 s below zero.
		Level(1, timer: 10.005f);
		// At 8.4 s (504 frames) the controls, styles 18, 25 and 26, are still hidden and the label
		// reads 00:00:00; 12 frames later style 18 is drawn.
		Run(8.4f);
		Assert.True(Shown("00:00:00"));
		Assert.False(Shown(18) || Shown(25) || Shown(26));
		Run(0.2f);
		Assert.True(Shown(18));
		Run(2.5f);
		// The timer counts only from about when the controls appear: 2.5 s later it reads 00:07,
		// whereas counting from load would have used up 11.1 of its 10.005 s.
		Assert.Contains(Engine.drawn, d => d.kind == "Label" && d.text.StartsWith("00:07:"));
		Assert.False(Shown(12));
		// 7.6 s more puts over 10.1 s on the timer, so it reaches zero and the failed menu, style
		// 12, shows with buttons 7 and 6.
		Run(7.6f);
		Assert.True(Shown("00:00:00"));
		Assert.True(Shown(12) && Shown(7) && Shown(6));
	}

	[Fact]
	public void PauseByButtonOrEscapeAndThePauseMenu()
	{
		Level(3);
		Run(9);
		// Style 8 pauses: time and audio stop, UnityAd goes to 1 and the pause panel, style 10,
		// replaces the controls.
		Press(8);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("UnityAd"));
		Assert.True(Shown(10) && !Shown(18));
		Press(5);
		Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Shown(18) && !Shown(10));
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Engine.Release(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		// Style 7 reloads the current scene, 3; style 6 loads menu scene 0 and also sets time back
		// to 1.
		Press(7);
		Assert.Equal(new[] { 3 }, loads);
		Level(3);
		Run(9);
		Press(8);
		Press(6);
		Assert.Equal(new[] { 0 }, loads);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelClearStopsTheTimerAndNextUnlocksTheFollowingLevel()
	{
		foreach (int n in new[] { 1, 7, 8 })
		{
			Level(n);
			Run(9);
			PlayerPickLevel3.Missionbool = true;
			Run(0.1f);
			Assert.True(Shown(11) && !Shown(18));
			// The first label holds the stopped time, which must read the same 1 s later; UnityAd,
			// reset here to 0, must stay 0, so the clear sets it only once.
			var time = Engine.drawn.First(d => d.kind == "Label").text;
			Assert.Equal(1, PlayerPrefs.GetInt("UnityAd"));
			PlayerPrefs.SetInt("UnityAd", 0);
			Run(1);
			Assert.True(Shown(time));
			Assert.Equal(0, PlayerPrefs.GetInt("UnityAd"));
			Run(4.6f);
			Assert.Equal(0, Time.timeScale);
			// Next, style 4, loads the menu with NextLevel set and unlocks level n + 1; after
			// level 8 UnlockedLevel9 stays 0.
			Press(4);
			Assert.Equal(new[] { 0 }, loads);
			Assert.Equal(1, PlayerPrefs.GetInt("NextLevel"));
			Assert.Equal(n < 8 ? 1 : 0, PlayerPrefs.GetInt("UnlockedLevel" + (n + 1)));
		}
		// Level 2 clears on either CornLevelClear's or PlayerPick's flag; leaving by style 6
		// instead of Next unlocks nothing.
		Level(2);
		CornLevelClear.Missionbool = true;
		Run(0.1f);
		Press(7);
		Assert.Equal(new[] { 2 }, loads);
		Level(2);
		PlayerPick.Missionbool = true;
		Run(0.1f);
		Press(6);
		Assert.Equal(new[] { 0 }, loads);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel3"));
	}

	[Fact]
	public void AFailureFlagWithoutCheckpointShowsTheFailedMenu()
	{
		Level(4);
		var sheep = Fill(Add<HornSheep>());
		sheep.model = sheep.transform;
		sheep.gameObject.AddComponent<Animation>();
		Run(9);
		Hit(sheep, "Player");
		Run(0.1f);
		Assert.True(Shown(12));
		Assert.Equal(1, PlayerPrefs.GetInt("UnityAd"));
		Press(6);
		Assert.Equal(new[] { 0 }, loads);
		// A level without sheep opens with no failure carried over.
		Level(1);
		Run(1);
		Assert.False(Shown(12));
		AnimalDrop.MissionFailedbool = true;
		Run(0.1f);
		Press(7);
		Assert.Equal(new[] { 1 }, loads);
	}

	[Fact]
	public void CheckpointContinueResetsThePlayerAndTheLoads()
	{
		var manager = Level(1);
		var truck = manager.PlayerPos.AddComponent<CheckPoint>();
		var positions = Add<Level1ObjectsPositions>();
		var straws = new[] { "Straw1", "Straw2", "Straw3", "Straw4" }.Select(s => Marker(positions, s)).ToArray();
		Run(9);
		var point = Hit(truck, "Checkpoint");
		Assert.True(CheckPoint.checkpointbool);
		Assert.True(point == null);
		Run(0.1f);
		Assert.True(Shown("CheckPoint"));
		Run(4);
		Assert.False(Shown("CheckPoint"));
		// With the checkpoint armed, a failure shows Mission Failed with Continue, style 24,
		// instead of the failed menu.
		ObjectsDrop.MissionFailedbool = true;
		Run(0.1f);
		Assert.True(Shown("Mission Failed") && Shown(24) && !Shown(12));
		// Continue puts truck and camera on the reset point (5, 0, 7), the straws frozen on their
		// markers with ObjectPos back at 0, and restarts the timer from SaveContinueTime, 60, so
		// three frames later it reads just under 60 s.
		Press(24);
		Run(1 / 60f);
		Assert.Equal(new Vector3(5, 0, 7), manager.PlayerPos.transform.position);
		Assert.Equal(new Vector3(5, 0, 7), manager.CameraPos.transform.position);
		Assert.All(straws, s => Assert.Equal(RigidbodyConstraints.FreezeAll, s.GetComponent<Rigidbody>().constraints));
		Assert.All(straws, s => Assert.Equal(new Vector3(3, 1, 2), s.transform.position));
		Assert.Equal(0, PlayerPrefs.GetInt("ObjectPos"));
		Assert.True(Shown("00:59:98") || Shown("00:59:96") || Shown("00:59:97"));
		Run(1.1f);
		Assert.All(straws, s => Assert.Equal(RigidbodyConstraints.None, s.GetComponent<Rigidbody>().constraints));
		// The Continue offer for a second failure lasts more than 7.4 s but less than 7.6 s, then
		// becomes the failed menu.
		PlayerPick.MissionFailedbool = true;
		Run(7.4f);
		Assert.True(Shown(24) && !Shown(12));
		Run(0.2f);
		Assert.True(Shown(12) && !Shown(24));
	}

	[Fact]
	public void AfterThreeContinuesAFailureIsFinal()
	{
		// Three failures are each continued through style 24 with no failed menu; the fourth gets
		// the failed menu and no Continue.
		var manager = Level(6);
		manager.PlayerPos.AddComponent<CheckPoint>();
		Run(9);
		Hit(manager.PlayerPos.GetComponent<CheckPoint>(), "Checkpoint");
		for (int i = 0; i < 3; i++)
		{
			SheepHornTrigger.MissionFailedbool = true;
			Run(0.1f);
			Assert.False(Shown(12));
			Press(24);
			Assert.False(HornTrigger.MissionFailedbool);
		}
		Run(0.1f);
		PlayerPickLevel4.MissionFailedbool = true;
		Run(0.1f);
		Assert.True(Shown(12) && !Shown(24));
	}

	[Fact]
	public void EachPositionsScriptFreezesItsObjectsOnTheirMarkersForOneSecond()
	{
		foreach (var type in new[] { typeof(Level3ObjectsPositions), typeof(Level4ObjectsPositions), typeof(Level6ObjectsPositions), typeof(Level8ObjectsPositions) })
		{
			Engine.LoadScene(0);
			var script = Add(type);
			var moved = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => !f.Name.EndsWith("Pos")).Select(f => Marker(script, f.Name)).ToArray();
			Run(0.1f);
			// Setting ObjectPos to 1 makes the script, by the next frame, put each object on its
			// marker at (3, 1, 2) and freeze it.
			PlayerPrefs.SetInt("ObjectPos", 1);
			Run(1 / 60f);
			Assert.All(moved, o => Assert.Equal(new Vector3(3, 1, 2), o.transform.position));
			Assert.All(moved, o => Assert.Equal(RigidbodyConstraints.FreezeAll, o.GetComponent<Rigidbody>().constraints));
			Run(1.05f);
			// About a second later Level4ObjectsPositions keeps rotation about X and Z frozen (16
			// | 64 = 80); the other scripts free every axis.
			var released = type == typeof(Level4ObjectsPositions) ? RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ : RigidbodyConstraints.None;
			Assert.All(moved, o => Assert.Equal(released, o.GetComponent<Rigidbody>().constraints));
		}
	}

	[Fact]
	public void HudCyclesControlModeAndFlipsDirectionAndHeadlights()
	{
		var manager = Level(5);
		manager.gameObject.AddComponent<HeadLights>().guiSkin = skin;
		Run(8.4f);
		Assert.False(Shown(18) || Shown(21) || Shown("Turn On Your Headlights"));
		Run(0.2f);
		// The mode button changes style with the mode: pressing 18 gives ControlCounter 2, then 19
		// and 20 bring it back to 1.
		Press(18);
		Assert.Equal(2, RCCCarControllerV2.ControlCounter);
		Press(19);
		Press(20);
		Assert.Equal(1, RCCCarControllerV2.ControlCounter);
		Press(26);
		Assert.True(RCCCarControllerV2.FWD_REWBool);
		Press(25);
		Assert.False(RCCCarControllerV2.FWD_REWBool);
		Run(1);
		Assert.True(Shown("Turn On Your Headlights"));
		Press(21);
		Assert.True(RCCCarControllerV2.headLightsOn);
		Press(22);
		Assert.False(RCCCarControllerV2.headLightsOn);
		Run(7);
		Assert.False(Shown("Turn On Your Headlights"));
	}

	/// <summary>Gives the positions script its object (with a Rigidbody) and that object's marker.</summary>
	static GameObject Marker(MonoBehaviour script, string field)
	{
		// The object starts at x = -4, away from its marker at (3, 1, 2), so a move shows; its
		// Rigidbody receives the constraints.
		var moved = Obj(field, x: -4);
		moved.AddComponent<Rigidbody>();
		var marker = Obj(field + "Pos", x: 3, y: 1, z: 2);
		script.GetType().GetField(field).SetValue(script, moved);
		script.GetType().GetField(field + "Pos").SetValue(script, marker);
		return moved;
	}
}
