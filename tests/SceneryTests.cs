/*
 * Tests drive the scenery components (level intros, walkers, turning cameras, the arrow guide,
 * traffic cars and wheels) by adding them to a fresh object, advancing time with Run and checking
 * positions, rotations and active states at chosen moments. The Add, Fill, Obj, Run, Hit, Enter
 * and Angle helpers come from SceneTest; each assertion's expected numbers follow from the speeds,
 * targets and elapsed times set in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 20 to 22: intros and outros, the arrow guide and the traffic.</summary>
public class SceneryTests : SceneTest
{
	[Fact]
	public void IntrosHandOverToTheCarCameraAndCleanUp()
	{
		// Set once before the loop, so all four intros run under the same truck value; the Level4
		// check below expects RedTruck shown and BlueTruck hidden under it.
		PlayerPrefs.SetInt("Trucktype", 1);
		foreach (var type in new[] { typeof(Level1CamAnimations), typeof(Level2CamAnimations), typeof(Level3CamAnimations), typeof(Level4CamAnimations) })
		{
			Engine.LoadScene(0);
			var intro = Fill(Add(type));
			// Reads a public field by name through reflection; a missing field or a value of
			// another type comes back as null, which the Character2 check relies on.
			T Field<T>(string name) where T : class { return type.GetField(name)?.GetValue(intro) as T; }
			// Turned off first, so finding it active later shows the intro turned it back on.
			Field<GameObject>("UICam").SetActive(false);
			var character2 = Field<GameObject>("Character2");
			// Times add up: the animation camera is still on at 8.4 s, the car camera has taken
			// over by 8.6 s, Character2 is gone by 20.7 s and the intro itself by 22.7 s.
			Run(8.4f);
			Assert.True(Field<Camera>("AnimationCam").enabled && Field<GameObject>("Character1").activeSelf);
			if (type == typeof(Level4CamAnimations)) Assert.True(Field<GameObject>("RedTruck").activeSelf && !Field<GameObject>("BlueTruck").activeSelf);
			Run(0.2f);
			Assert.True(!Field<Camera>("AnimationCam").enabled && Field<Camera>("CarCam").enabled && Field<GameObject>("UICam").activeSelf);
			Assert.False(Field<GameObject>("Character1").activeSelf);
			if (character2 != null) Assert.Equal(type != typeof(Level4CamAnimations), character2.activeSelf);
			Run(12.1f);
			// Character2 is a GameObject, so this comparison uses Unity's equality and holds once
			// the object is destroyed.
			Assert.True(character2 == null);
			Assert.True(intro != null);
			Run(2);
			Assert.True(intro == null);
		}
	}

	[Fact]
	public void WalkersReachTheirTargetAndStop()
	{
		foreach (var type in new[] { typeof(Animatora), typeof(DestCharAnim), typeof(CowPushAnimations), typeof(CamAnimation1) })
		{
			var walker = Fill(Add(type));
			// At speed 5 toward (3, 0, 4), which is 5 units away: 0.5 s covers 2.5 units, giving
			// (1.5, 0, 2), and 1.1 s would overshoot, so arrival must clamp to the target.
			type.GetField("speed").SetValue(walker, 5f);
			// Only types that declare a model field get one; the null-conditional skips the rest.
			type.GetField("model")?.SetValue(walker, walker.transform);
			var animation = walker.gameObject.AddComponent<Animation>();
			var target = (Transform)type.GetField("Target1").GetValue(walker);
			target.position = new Vector3(3, 0, 4);
			Run(0.5f);
			Assert.Equal(new Vector3(1.5f, 0, 2), walker.transform.position);
			// Animatora must play Walkcarry and DestCharAnim Walk; the other two types pass.
			Assert.True(type == typeof(Animatora) ? animation.IsPlaying("Walkcarry") : type != typeof(DestCharAnim) || animation.IsPlaying("Walk"));
			Run(0.6f);
			Assert.Equal(new Vector3(3, 0, 4), walker.transform.position);
			Assert.True(type != typeof(DestCharAnim) || animation.IsPlaying("Idle"));
			var pose = Quaternion.Euler(-14.20061f, 274.9356f, 3.888397f);
			float before = Angle(walker.transform.rotation, pose);
			Run(3);
			if (type == typeof(CamAnimation1)) Assert.True(Angle(walker.transform.rotation, pose) < before / 100);
			// Moving the target after arrival must not start the walker again.
			target.position = new Vector3(9, 0, 9);
			Run(0.5f);
			Assert.Equal(new Vector3(3, 0, 4), walker.transform.position);
			// Facing the target (atan 3/4), kept on the landing frame.
			if (type != typeof(CamAnimation1)) Assert.Equal(36.8699f, walker.transform.eulerAngles.y, 1);
		}
	}

	[Fact]
	public void CamerasAndLookersTurnTowardTheirPose()
	{
		var cam2 = Add<CamAnimation2>();
		var cam3 = Add<CamAnimation3>();
		var cam4 = Add<CamAnimation4>();
		var look = Add<LookAtTargetController>();
		look.Target = Obj("Target", x: 10).transform;
		look.smooth = false;
		var eased = Add<LookAtTargetController>();
		eased.Target = look.Target;
		var cow = Add<CowPos>();
		Run(1 / 60f);
		// One frame at smooth 2 turns a thirtieth of the way; at damping 6, a tenth of 90 degrees.
		Assert.Equal(Angle(Quaternion.identity, Quaternion.Euler(-747.1116f, 69.80035f, -4.47937f)) / 30, Angle(Quaternion.identity, cam3.transform.rotation), 2);
		Assert.Equal(90, look.transform.eulerAngles.y, 3);
		Assert.Equal(9, eased.transform.eulerAngles.y, 2);
		// The cow holds at the origin at about 0.92 s and has jumped to its spot by about 1.02 s.
		Run(0.9f);
		Assert.Equal(new Vector3(0, 0, 0), cow.transform.position);
		Run(0.1f);
		Assert.Equal(new Vector3(0.071f, 1.48f, -1.309f), cow.transform.position);
		Run(10);
		// Eulers are compared with tolerance because they wrap: 345.7994 here is the -14.20061 of
		// the walker test's pose.
		Near(new Vector3(345.7994f, 274.9356f, 3.888397f), cam2.transform.eulerAngles);
		Near(new Vector3(332.8884f, 69.80035f, 355.5206f), cam3.transform.eulerAngles);
		Assert.True(Angle(Quaternion.Euler(8.806091f, 171.9293f, 0), cam4.transform.rotation) < 0.01f);
		Assert.Equal(90, eased.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ArrowTurnsToTheNextTargetAtEachArrowPoint()
	{
		var truck = Add<ArrowPointerDestroy>();
		var arrow = Add<ArrowPointer>();
		arrow.smooth = false;
		// Every target starts 10 ahead on z; Target1 is then moved to +x and Target2 to -z, giving
		// headings 0, 90 and 180.
		arrow.Target = Enumerable.Range(0, 12).Select(i => Obj("Target" + i, z: 10).transform).ToArray();
		arrow.Target[1].position = new Vector3(10, 0, 0);
		arrow.Target[2].position = new Vector3(0, 0, -10);
		Run(1 / 60f);
		Near(new Vector3(0, 0, 0), arrow.transform.eulerAngles);
		var point = Hit(truck, "ArrowPoint");
		Hit(truck, "Checkpoint");
		// The hit arrow point has been destroyed, and after both hits the static counter reads 1.
		Assert.True(point == null);
		Assert.Equal(1, ArrowPointerDestroy.arrowcounter);
		Run(1 / 60f);
		Near(new Vector3(0, 90, 0), arrow.transform.eulerAngles);
		arrow.smooth = true;
		// From 90 toward Target2 at 180, one smoothed frame turns a tenth of the gap, reaching 99.
		Hit(truck, "ArrowPoint");
		Run(1 / 60f);
		Near(new Vector3(0, 99, 0), arrow.transform.eulerAngles);
		// With its current target destroyed, the arrow keeps its last heading.
		UnityEngine.Object.Destroy(arrow.Target[2].gameObject);
		Run(1);
		Near(new Vector3(0, 99, 0), arrow.transform.eulerAngles);
	}

	[Fact]
	public void TrafficDrivesItsWaypointsAndStopsForOthers()
	{
		var car = Fill(Add<CarzAi>());
		car.AiCarModel = car.gameObject;
		car.CarStartPosCube.transform.position = new Vector3(0, 0, -5);
		car.Target1 = new[] { Obj("Waypoint1", z: 8).transform, Obj("Waypoint2", x: 8, z: 8).transform };
		Run(0.5f);
		// From the origin to z 4 in 0.5 s means 8 units a second, so each 0.25 s resume below adds
		// 2.
		Assert.Equal(new Vector3(0, 0, 4), car.transform.position);
		// 500 degrees a second for 0.5 s: 250 about x, which reads back as (290, 180, 180).
		Near(new Vector3(290, 180, 180), car.Wheel_FL.transform.eulerAngles);
		foreach (var other in new[] { "Player", "AiCar" })
		{
			var stop = car.transform.position;
			Enter(car, other);
			Run(0.5f);
			Assert.Equal(stop, car.transform.position);
			Enter(car, other, "OnTriggerExit");
			Run(0.25f);
			Assert.Equal(stop + new Vector3(0, 0, 2), car.transform.position);
		}
		// Already at Waypoint1 (z 8); a further second must not carry it past.
		Run(1);
		Assert.Equal(new Vector3(0, 0, 8), car.transform.position);
		Enter(car, "Waypoint");
		Run(0.5f);
		Assert.Equal(new Vector3(4, 0, 8), car.transform.position);
		// Each frame turns 9 * deltaTime = 0.15 of what is left of the 90 degree turn.
		Assert.Equal(90 - 90 * System.Math.Pow(0.85, 30), car.transform.eulerAngles.y, 1);
		// Past the last waypoint the car goes back to the start cube and moves on one frame at 8
		// units a second.
		Enter(car, "Waypoint");
		Run(1 / 60f);
		Assert.Equal(new Vector3(0, 0, -5 + 8 / 60f), car.transform.position);
	}

	[Fact]
	public void WheelsSpinSteerAndSitOnTheGround()
	{
		var collider = Add<WheelCollider>();
		collider.transform.position = new Vector3(0, 2, 0);
		collider.rpm = 60;
		collider.steerAngle = 20;
		collider.radius = 0.5f;
		collider.suspensionDistance = 0.3f;
		var wheel = Add<AIWheelScript>();
		var grounded = Add<AIWheelScript2>();
		wheel.mywheelCollider = grounded.mywheelCollider = collider;
		var ground = Obj("Ground", y: 1.2f).AddComponent<BoxCollider>();
		ground.size = new Vector3(10, 1, 10);
		Run(2 / 60f);
		// 60 rpm is 360 degrees a second, so two frames spin 12 degrees about x; the 20 degree
		// steer sets y.
		Near(new Vector3(12, 20, 0), wheel.transform.eulerAngles);
		Near(new Vector3(12, 20, 0), grounded.transform.eulerAngles);
		Assert.Equal(new Vector3(0, 0, 0), wheel.transform.position);
		// The ground top is at 1.2 + 0.5 = 1.7, and radius 0.5 puts the wheel centre at 2.2; the
		// wheel without ground does not move.
		Assert.Equal(new Vector3(0, 2.2f, 0), grounded.transform.position);
		ground.gameObject.SetActive(false);
		Run(1 / 60f);
		// With no ground, the wheel hangs the full suspension distance below the collider: 2 -
		// 0.3.
		Assert.Equal(new Vector3(0, 1.7f, 0), grounded.transform.position);
	}

	/// <summary>
	/// Compares each component within 0.01 and reports both vectors when it fails.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(System.Math.Abs(expected.x - actual.x) < 0.01f && System.Math.Abs(expected.y - actual.y) < 0.01f && System.Math.Abs(expected.z - actual.z) < 0.01f, expected + " != " + actual);
	}
}
