/*
 * Tests each mission script alone, with no GameManagerzz. Fill wires its object fields and gives
 * any GUISkin field a 27-style skin whose style 0 is the action button. Enter and Hit send trigger
 * and collision messages with tagged objects. Results appear in the static Missionbool and
 * MissionFailedbool flags, in objects activated or destroyed, and in PlayOneShot lines of the
 * console output.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 13 to 19: the level missions.</summary>
public class MissionTests : SceneTest
{
	PlayerPick Delivery()
	{
		// The object is named Truck; receivers and end animations start inactive, and Sound Status
		// "True" lets sounds play.
		var pick = Fill(Add<PlayerPick>("Truck"));
		pick.gameObject.AddComponent<AudioSource>();
		pick.RecivedChar1.SetActive(false);
		pick.RecivedChar2.SetActive(false);
		pick.MissionEndAnimations.SetActive(false);
		PlayerPrefs.SetString("Sound Status", "True");
		Run(0.1f);
		return pick;
	}

	[Fact]
	public void DeliveringCompletesTheMissionAndStartsTheEndAnimations()
	{
		var pick = Delivery();
		// Level1EndAnimations sits on the inactive MissionEndAnimations object, so its camera and
		// HUD changes show only once delivery activates it.
		var end = Fill(pick.MissionEndAnimations.AddComponent<Level1EndAnimations>());
		end.AnimationCam.enabled = false;
		Assert.False(Shown(0));
		Enter(pick, "Destination");
		Run(1 / 60f);
		Assert.True(pick.RecivedChar1.activeSelf && Shown(0));
		var receiver = pick.RecivedChar1;
		Press(0);
		Assert.True(PlayerPick.Missionbool);
		// Unity-style null comparison shows the receiver, crates and destination point were
		// destroyed by the delivery.
		Assert.True(receiver == null && pick.GrassCrats == null && pick.DestinationPoint == null);
		Assert.True(pick.RecivedChar2.activeSelf && pick.MissionEndAnimations.activeSelf);
		Assert.Equal(1, Count("FireworkPrefab(Clone)"));
		Assert.Equal(1, Lines("PlayOneShot FireworkSound"));
		Assert.True(end.AnimationCam.enabled && !end.CarCam.enabled && !end.UICam.activeSelf && !end.Gas.activeSelf && !end.RPM.activeSelf);
		Assert.False(Shown(0));
		// The firework clone is gone within 5.6 s of the delivery.
		Run(5.6f);
		Assert.Equal(0, Count("FireworkPrefab(Clone)"));
	}

	[Fact]
	public void DeliverButtonOnlyInsideATriggerAndNotAfterAFailure()
	{
		var pick = Delivery();
		Enter(pick, "Destination");
		// Leaving the trigger again removes the button.
		Enter(pick, "Destination", "OnTriggerExit");
		Run(1 / 60f);
		Assert.False(Shown(0));
		Enter(pick, "SideCollider");
		Run(1 / 60f);
		// A SideCollider trigger fails the mission, and the button stays hidden after a failure.
		Assert.True(PlayerPick.MissionFailedbool);
		Assert.False(Shown(0));
		var straw = Add<ObjectsDrop>();
		Run(1 / 60f);
		// ObjectsDrop fails only on Ground; a Truck collision leaves the flag false.
		Hit(straw, "Truck");
		Assert.False(ObjectsDrop.MissionFailedbool);
		Hit(straw, "Ground");
		Assert.True(ObjectsDrop.MissionFailedbool);
	}

	[Fact]
	public void MilkButtonPutsTheTruckOnTheTankerAndStartsTheFlow()
	{
		var milk = Fill(Add<PlayerPickLevel2>());
		milk.gameObject.AddComponent<AudioSource>();
		milk.PlayertruckPos.AddComponent<Rigidbody>();
		milk.MilkFlow.SetActive(false);
		// The tanker spot at (4, 0, 9) facing yaw 90 is where the truck must end, frozen.
		milk.FueltruckPos.transform.position = new Vector3(4, 0, 9);
		milk.FueltruckPos.transform.rotation = Quaternion.Euler(0, 90, 0);
		Run(0.1f);
		Enter(milk, "MilkPoint");
		Run(1 / 60f);
		Press(0);
		Assert.True(PlayerPickLevel2.Missionbool && milk.MilkFlow.activeSelf && milk.DestinationPoint == null);
		Assert.Equal(new Vector3(4, 0, 9), milk.PlayertruckPos.transform.position);
		Assert.Equal(90, milk.PlayertruckPos.transform.eulerAngles.y, 3);
		Assert.Equal(RigidbodyConstraints.FreezeAll, milk.PlayertruckPos.GetComponent<Rigidbody>().constraints);
	}

	PlayerPickLevel3 Stops()
	{
		var stops = Fill(Add<PlayerPickLevel3>());
		stops.gameObject.AddComponent<AudioSource>();
		stops.PatrolPumpCam1.enabled = stops.FoodbarCam.enabled = false;
		// Distinct x values, 1, 2 and 3, tell the three positions apart: during a stop's
		// animation, after it, and at delivery.
		stops.FueltruckAnimPos.transform.position = new Vector3(1, 0, 0);
		stops.FueltruckAnimFalsePos.transform.position = new Vector3(2, 0, 0);
		stops.FueltruckPos.transform.position = new Vector3(3, 0, 0);
		Run(0.1f);
		return stops;
	}

	[Fact]
	public void FuelFoodAndDeliveryStopsInOrder()
	{
		var stops = Stops();
		var truck = stops.PlayertruckPos.transform;
		Assert.False(stops.Traffic3.activeSelf);
		// The same Dist1 tag serves all three stops, so the order of presses decides fuel, then
		// food, then delivery.
		Enter(stops, "Dist1");
		Run(1 / 60f);
		Press(0);
		Assert.Equal(new Vector3(1, 0, 0), truck.position);
		Assert.True(stops.PatrolPumpCam1.enabled && !stops.MainCam.enabled && stops.OilFillCharcater.activeSelf);
		Assert.Equal(1, ArrowPointerDestroy.arrowcounter);
		Assert.False(Shown(0));
		// After 3.5 s the fuel stop ends: truck at (2, 0, 0) and main camera back.
		Run(3.5f);
		Assert.Equal(new Vector3(2, 0, 0), truck.position);
		Assert.True(stops.MainCam.enabled && !stops.PatrolPumpCam1.enabled && !stops.OilFillCharcater.activeSelf);
		Enter(stops, "Dist1");
		Run(1 / 60f);
		Press(0);
		Assert.True(stops.FoodbarCam.enabled && !stops.MainCam.enabled && stops.Traffic3.activeSelf);
		Assert.Equal(2, ArrowPointerDestroy.arrowcounter);
		Run(3.5f);
		Assert.True(stops.MainCam.enabled && !stops.FoodbarCam.enabled && !stops.FoodBarDriver.activeSelf);
		Assert.False(PlayerPickLevel3.Missionbool);
		// Only the third stop completes the mission and launches one firework.
		Enter(stops, "Dist1");
		Run(1 / 60f);
		Press(0);
		Assert.True(PlayerPickLevel3.Missionbool && stops.PatrolPipes.activeSelf && stops.DestinationPoint == null);
		Assert.Equal(new Vector3(3, 0, 0), truck.position);
		Assert.Equal(1, Count("FireworkPrefab(Clone)"));
	}

	[Fact]
	public void StopsNeedADist1TriggerAndTheEighthCrashFails()
	{
		var stops = Stops();
		// A Destination trigger brings no button for this script; only Dist1 does.
		Enter(stops, "Destination");
		Run(1 / 60f);
		Assert.False(Shown(0));
		Enter(stops, "Dist1");
		// Seven AICar crashes and a Truck collision still leave the mission running; the eighth
		// AICar crash fails it and hides the button.
		for (int i = 0; i < 7; i++) Hit(stops, "AICar");
		Hit(stops, "Truck");
		Run(1 / 60f);
		Assert.False(PlayerPickLevel3.MissionFailedbool);
		Assert.True(Shown(0));
		Hit(stops, "AICar");
		Run(1 / 60f);
		Assert.True(PlayerPickLevel3.MissionFailedbool);
		Assert.False(Shown(0));
		PlayerPickLevel3.MissionFailedbool = false;
		// SideCollider fails at once, before any frame runs.
		Enter(stops, "SideCollider");
		Assert.True(PlayerPickLevel3.MissionFailedbool);
	}

	[Fact]
	public void TrucktypeFollowsTheActiveTruckAndPicksTheDeliveredOne()
	{
		var trucks = Fill(Add<BlueandRedTruck>());
		Run(1 / 60f);
		// Trucktype is 0 while the blue truck is active and 1 once it is hidden.
		Assert.Equal(0, PlayerPrefs.GetInt("Trucktype"));
		trucks.BlueTruck.SetActive(false);
		Run(1 / 60f);
		Assert.Equal(1, PlayerPrefs.GetInt("Trucktype"));
		Engine.LoadScene(4);
		var truck = Obj("Truck", "Player");
		truck.AddComponent<Rigidbody>();
		// A Player-tagged Truck with a Rigidbody is the truck moved to FueltruckPos (6, 0, 6) and
		// frozen on delivery.
		var cow = Fill(Add<PlayerPickLevel4>());
		cow.gameObject.AddComponent<AudioSource>();
		cow.FueltruckPos.transform.position = new Vector3(6, 0, 6);
		Run(0.1f);
		Enter(cow, "Destination");
		Run(1 / 60f);
		Press(0);
		Assert.True(PlayerPickLevel4.Missionbool && cow.RedTruck.activeSelf && !cow.BlueTruck.activeSelf);
		Assert.Equal(new Vector3(6, 0, 6), truck.transform.position);
		Assert.Equal(RigidbodyConstraints.FreezeAll, truck.GetComponent<Rigidbody>().constraints);
		// With Trucktype 0 the same delivery shows the blue truck instead of the red.
		PlayerPrefs.SetInt("Trucktype", 0);
		Engine.LoadScene(4);
		Obj("Truck", "Player").AddComponent<Rigidbody>();
		cow = Fill(Add<PlayerPickLevel4>());
		Run(0.1f);
		Enter(cow, "Destination");
		Run(1 / 60f);
		Press(0);
		Assert.True(cow.BlueTruck.activeSelf && !cow.RedTruck.activeSelf);
	}

	[Fact]
	public void CornPickingClearsTheLevelOnceAtTwentyFiveColliders()
	{
		var picker = Fill(Add<CornPick>());
		var clear = Fill(Add<CornLevelClear>());
		clear.gameObject.AddComponent<AudioSource>();
		PlayerPrefs.SetString("Sound Status", "True");
		// 26 corn colliders under levela; picking one leaves 25, which clears the level.
		var corn = new GameObject[26];
		for (int i = 0; i < 26; i++)
		{
			corn[i] = Obj("Corn", "Corn");
			corn[i].AddComponent<BoxCollider>();
			corn[i].transform.SetParent(clear.levela.transform);
		}
		Run(1);
		Assert.True(Shown("Cultivate the Corn Crops"));
		Assert.False(CornLevelClear.Missionbool);
		// An untagged Stone is ignored; the corn collider destroys its corn at once.
		picker.gameObject.SendMessage("OnTriggerEnter", Obj("Stone").AddComponent<BoxCollider>());
		picker.gameObject.SendMessage("OnTriggerEnter", corn[0].GetComponent<Collider>());
		Assert.True(corn[0] == null);
		Run(1 / 60f);
		Assert.True(CornLevelClear.Missionbool);
		Run(1);
		Assert.Equal(1, Count("FireworkPrefab(Clone)"));
		// In all, the firework sound plays once even though 25 corn stay left on every later
		// frame.
		Run(10);
		Assert.False(Shown("Cultivate the Corn Crops"));
		Assert.Equal(1, Lines("PlayOneShot FireworkSound"));
		var drop = Add<CornDrop>();
		Run(1 / 60f);
		Hit(drop, "Ground");
		Hit(drop, "Truck");
		// Each CornDrop collision writes one "Counter:    1" line, so Ground and Truck give two.
		Assert.Equal(2, Lines("Counter:    1"));
	}

	HornTrigger Horn<T>(out HornSheep sheep) where T : HornTrigger, new()
	{
		var horn = Fill(Add<T>("Truck"));
		horn.gameObject.AddComponent<AudioSource>();
		horn.HornTex = Add<GUITexture>();
		horn.Pickscript = Add<PlayerPickLevel2>();
		// Pickscript starts disabled; the horn working is seen as it becoming enabled and
		// HornPoint destroyed.
		horn.Pickscript.enabled = false;
		sheep = Fill(Add<HornSheep>());
		sheep.model = sheep.transform;
		sheep.gameObject.AddComponent<Animation>();
		// Target1 is 5 units from the sheep at speed 5, so the run takes about 1 s.
		sheep.Target1.position = new Vector3(0, 0, 5);
		sheep.speed = 5;
		GameManagerzz.MobileControlCounter = 1;
		Run(0.1f);
		return horn;
	}

	[Fact]
	public void HornInTheHornPlaceSendsTheSheepToTheirTarget()
	{
		var horn = Horn<HornTrigger>(out var sheep);
		var animation = sheep.GetComponent<Animation>();
		Assert.True(animation.IsPlaying("Idle"));
		Enter(horn, "HornPlace");
		Engine.Hold(KeyCode.H);
		Run(1 / 60f);
		Engine.Release(KeyCode.H);
		Assert.Equal(1, Lines("PlayOneShot HornSound"));
		Assert.True(horn.Pickscript.enabled && horn.HornPoint == null);
		// The sheep stays put for 3.3 s, is running by 3.6 s and reaches (0, 0, 5) idle 1.2 s
		// later.
		Run(3.3f);
		Assert.Equal(new Vector3(0, 0, 0), sheep.transform.position);
		Run(0.3f);
		Assert.True(animation.IsPlaying("Run"));
		Run(1.2f);
		Assert.Equal(new Vector3(0, 0, 5), sheep.transform.position);
		Assert.Equal(2, HornSheep.counter);
		Assert.True(animation.IsPlaying("Idle"));
	}

	[Fact]
	public void HornWorksOnlyInTheHornPlaceByKeyOrTouchAndCollisionsFail()
	{
		var horn = Horn<SheepHornTrigger>(out var sheep);
		// H outside HornPlace still plays the horn but neither enables Pickscript nor destroys
		// HornPoint.
		Engine.Hold(KeyCode.H);
		Run(1 / 60f);
		Engine.Release(KeyCode.H);
		Assert.Equal(1, Lines("PlayOneShot HornSound"));
		Assert.False(horn.Pickscript.enabled || horn.HornPoint == null);
		Enter(horn, "HornPlace");
		// On the 1000 by 500 screen a touch at (500, 100) is ignored; one at (20, 270) sounds the
		// horn.
		Engine.Touch(new Vector2(500, 100));
		Run(1 / 60f);
		Assert.False(horn.Pickscript.enabled);
		Engine.Touch(new Vector2(20, 270));
		Run(1 / 60f);
		Assert.True(horn.Pickscript.enabled && horn.HornPoint == null);
		// The sheep's collision with the Player fails the mission and plays Death.
		Hit(sheep, "Player");
		Run(1 / 60f);
		Assert.True(HornSheep.MissionFailedbool && sheep.GetComponent<Animation>().IsPlaying("Death"));
		Enter(horn, "SideCollider");
		Assert.True(SheepHornTrigger.MissionFailedbool && HornTrigger.MissionFailedbool);
	}

	[Fact]
	public void AnimalCallsEveryEightSecondsAndDiesOnTheGround()
	{
		var animal = Fill(Add<AnimalDrop>());
		animal.gameObject.AddComponent<AudioSource>();
		animal.model = animal.transform;
		var animation = animal.gameObject.AddComponent<Animation>();
		// With one call every 8 s, 17 s gives three calls, counting one near the start.
		Run(17);
		Assert.Equal(3, Lines("PlayOneShot Aimal_sound"));
		Hit(animal, "Truck");
		Assert.True(animation.IsPlaying("IdleAnimations") && !AnimalDrop.MissionFailedbool);
		// Only Ground kills the animal; a Truck collision leaves it idle and the mission running.
		Hit(animal, "Ground");
		Assert.True(animation.IsPlaying("DieAnimations") && AnimalDrop.MissionFailedbool);
	}
}
