/*
 * Checks input and combat parts on their own: the crane knob, the mouse and touch JoyStick, the
 * aiming ray with its line, bullet flight and hits, and the sound manager's clips. The helpers
 * build a camera and stick, and feed mouse or touch input through EngineHost one frame at a time,
 * so each input change is seen on the frame that follows it.
 */
using System;
using CnControls;
using UnityEngine;
using Xunit;

public class PartTests : Play
{
	[Fact]
	public void CraneTurnsWithTheKnobWithinItsLimits()
	{
		// The crane starts at 20 degrees with limits of 10 to 30. Knob x 0.5 turns it about 20
		// degrees per second, x 0.2 leaves it still, and -0.5 turns it back down to the lower
		// limit.
		GameObject crane = Scenes.Make("CraneBase");
		crane.transform.localRotation = Quaternion.Euler(0, 20, 0);
		CraneBaseRotation rotation = Scenes.Make("Rotation").AddComponent<CraneBaseRotation>();
		rotation.objectToBeRotated = crane;
		rotation.max = 30;
		rotation.min = 10;
		CraneControlsManager controls = Scenes.Make("Controls").AddComponent<CraneControlsManager>();
		controls.baseRotation = rotation;
		controls.baseJS = Scenes.Make("Knob").AddComponent<SimpleJoystick>();
		controls.baseJS.transform.localPosition = new Vector3(0.5f, 0, 0);
		EngineHost.Run(0.25f);
		Assert.InRange(crane.transform.localRotation.eulerAngles.y, 24.5f, 25.1f);
		EngineHost.Run(1f);
		Assert.InRange(crane.transform.localRotation.eulerAngles.y, 30f, 30.5f);
		controls.baseJS.transform.localPosition = new Vector3(0.2f, 0, 0);
		float stopped = crane.transform.localRotation.eulerAngles.y;
		EngineHost.Run(0.5f);
		Assert.Equal(stopped, crane.transform.localRotation.eulerAngles.y, 3);
		controls.baseJS.transform.localPosition = new Vector3(-0.5f, 0, 0);
		EngineHost.Run(2f);
		Assert.InRange(crane.transform.localRotation.eulerAngles.y, 9.5f, 10f);
	}

	static JoyStick Stick()
	{
		// With the camera 10 units back on z, the tests expect 100 screen pixels to equal one unit
		// on the stick's plane.
		GameObject cam = Scenes.Make("Camera", null, true, 0, -10);
		cam.AddComponent<Camera>();
		JoyStick stick = Scenes.Make("Stick", null, true, 0, 0, 1).AddComponent<JoyStick>();
		stick.cameraObject = cam;
		// Both axes are free unless a test sets one of the axis-only flags.
		stick.verticalMoveOnly = false;
		Frames(1);
		return stick;
	}

	static void Mouse(float x, float y, bool held)
	{
		EngineHost.SetMouse(new Vector3(x, y, 0), held);
		Frames(1);
	}

	static void Finger(int id, float x, float y, TouchPhase phase)
	{
		Touch t = new Touch();
		t.fingerId = id;
		t.position = new Vector2(x, y);
		t.phase = phase;
		EngineHost.SetTouches(t);
		Frames(1);
	}

	[Fact]
	public void StickFollowsTheMouseWithinItsRadiusAndSnapsBack()
	{
		JoyStick stick = Stick();
		Mouse(0, 0, true);
		// A 150 px drag puts the knob at 1.5 while GetPosition reports 0.5. A 500 px drag up stops
		// at 3, and releasing the button snaps the knob back to the origin.
		Mouse(150, 0, true);
		Assert.True(stick.transform.position == new Vector3(1.5f, 0, 0));
		Assert.True(stick.GetPosition() == new Vector3(0.5f, 0, 0));
		Mouse(0, 500, true);
		Assert.True(stick.transform.position == new Vector3(0, 3, 0));
		Mouse(0, 500, false);
		Assert.True(stick.transform.position == Vector3.zero);
		// With horizontalMoveOnly set, a (100, 200) drag keeps only x. With verticalMoveOnly set,
		// it keeps only y.
		stick.horizontalMoveOnly = true;
		Mouse(0, 0, true);
		Mouse(100, 200, true);
		Assert.True(stick.transform.position == new Vector3(1, 0, 0));
		stick.horizontalMoveOnly = false;
		stick.verticalMoveOnly = true;
		Mouse(100, 200, true);
		Assert.True(stick.transform.position == new Vector3(0, 2, 0));
	}

	[Fact]
	public void OnPhonesOnlyTheFingerThatGrabbedTheStickMovesIt()
	{
		// On Android, finger 1 began at x 300, off the stick, so its moves are ignored. Finger 2
		// began on the stick and drives it. Finger 1 ending leaves the knob in place, and finger 2
		// ending recenters it.
		EngineHost.platform = RuntimePlatform.Android;
		JoyStick stick = Stick();
		Finger(1, 300, 0, TouchPhase.Began);
		Finger(1, 300, 100, TouchPhase.Moved);
		Assert.True(stick.transform.position == Vector3.zero);
		Finger(2, 0, 0, TouchPhase.Began);
		Finger(1, 100, 0, TouchPhase.Moved);
		Assert.True(stick.transform.position == Vector3.zero);
		Finger(2, 0, 100, TouchPhase.Moved);
		Assert.True(stick.transform.position == new Vector3(0, 1, 0));
		Finger(1, 0, 0, TouchPhase.Ended);
		Assert.True(stick.transform.position == new Vector3(0, 1, 0));
		Finger(2, 0, 100, TouchPhase.Ended);
		Assert.True(stick.transform.position == Vector3.zero);
	}

	[Fact]
	public void AimingRayReportsHitsEachFrameAndTheEndOnce()
	{
		GameObject gun = Scenes.Make("Gun");
		BasicRayCast ray = gun.AddComponent<BasicRayCast>();
		LineDraw line = gun.AddComponent<LineDraw>();
		line._line = gun.AddComponent<LineRenderer>();
		// The target sits 10 units ahead with size 2, so the ray meets its near face at z 9, where
		// the line ends.
		GameObject target = Scenes.Make("Target", null, true, 0, 10, 2);
		int hits = 0, ends = 0;
		RaycastHit last = new RaycastHit();
		ray.Ray_Started_HittingCollider += h => { hits++; last = h; };
		ray.Ray_Ended_RayHittingCollider += h => ends++;
		// The start event fires on every frame that hits: three frames give three hits, and moving
		// the gun adds one more. After the target is disabled, the end event fires once over three
		// frames and rayHitCollider is cleared.
		Frames(3);
		Assert.Equal(3, hits);
		Assert.Same(target.GetComponent<Collider>(), last.collider);
		Assert.True(line._line.GetPosition(1) == new Vector3(0, 0, 9));
		gun.transform.position = new Vector3(0, 0, -5);
		Frames(1);
		Assert.True(line._line.GetPosition(0) == new Vector3(0, 0, -5));
		target.SetActive(false);
		Frames(3);
		Assert.Equal(4, hits);
		Assert.Equal(1, ends);
		Assert.Null(ray.rayHitCollider);
	}

	[Fact]
	public void BulletFliesAndLogsDeadOnEnemies()
	{
		// At 0.02 s frames the bullet moves 2 units per frame along z. It logs the tag of each
		// thing it hits, keeps flying past the Wall, and logs Dead only for the Enemy.
		GameObject bullet = Scenes.Make("Bullet", null, true, 0, 0, 0.5f, true);
		bullet.AddComponent<BuletMover>();
		bullet.AddComponent<BulletHit>();
		Scenes.Make("Wall", null, true, 0, 4, 1, false, "Wall");
		Scenes.Make("Enemy", null, true, 0, 8, 1, false, "Enemy");
		Frames(1);
		Assert.True(bullet.transform.position == new Vector3(0, 0, 2));
		Frames(2);
		Assert.True(Logged("Wall"));
		Assert.False(Logged("Dead"));
		Frames(2);
		Assert.True(Logged("Enemy" + Environment.NewLine + "Dead"));
	}

	[Fact]
	public void SoundManagerPlaysAClipASoundThatStopsAndStopsTheMusic()
	{
		// Uses the sound object from the menu scene. The horn plays as a one-shot, while the
		// collision clip is set on the source and played.
		Load(0);
		GameObject sounds = Find("Game play Sound");
		SoundManager manager = sounds.GetComponent<SoundManager>();
		sounds.SendMessage("hornSound");
		Assert.Equal("horn", manager.source.lastOneShot.name);
		sounds.SendMessage("playCollision");
		Assert.Equal("collision", manager.source.clip.name);
		Assert.True(manager.source.isPlaying);
		// The clip is cleared first, so the assertion shows that StopCollisionSound sets the
		// collision clip again and leaves the source stopped.
		manager.source.clip = null;
		sounds.SendMessage("StopCollisionSound");
		Assert.Equal("collision", manager.source.clip.name);
		Assert.False(manager.source.isPlaying);
		Assert.True(manager.source1.isPlaying);
		manager.stopbackgroundmusic();
		Assert.False(manager.source1.isPlaying);
	}
}
