/*
 * xUnit checks of the player and camera scripts. Each test builds the example's scene in the
 * constructor, drives it through Frame, which runs the same steps as one pass of the example's
 * loop, and compares transforms as text from Vector3.ToString, one decimal each. xUnit makes a new
 * instance per test, so the player and camera objects are new each time. Globals, Input and
 * EventSystem are static, though, so the constructor resets them first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// One class, so the tests that set the static Globals, Input and EventSystem never run at the same time.
public class JobTests {
	/// <summary>
	/// GameObject keeps a static list of every object made, so objects from earlier tests stay in
	/// it.
	/// </summary>
	GameObject player = new GameObject("Player");
	GameObject camera = new GameObject("Camera");
	MoveController mover;

	// The scene as the example builds it, with every static in its idle state.
	public JobTests () {
		Globals.Goal = 0;
		Globals.CamFollow = 1;
		Globals.OnPlatform = 1;
		Globals.Looking = 0;
		Globals.UIaction = 0;
		Globals.CantMoveDirection = "";
		Globals.NoSquash = false;
		EventSystem.current.currentSelectedGameObject = null;
		player.tag = "Followthis";
		mover = player.AddComponent<MoveController>();
		mover.distance = 10;
		camera.AddComponent<CameraWatch>();
		player.SendMessage("Start");
	}

	/// <summary>
	/// The order matches the example loop: set this frame's mouse, Update the player and then the
	/// camera, then resume the mover's coroutines, which takes Time.deltaTime, 0.02 s, off each
	/// pending wait.
	/// </summary>
	void Frame (bool down = false, bool up = false, float x = 0, float y = 0) {
		Input.buttonWentDown = down;
		Input.buttonWentUp = up;
		Input.mousePosition = new Vector3(x, y, 0);
		player.SendMessage("Update");
		camera.SendMessage("Update");
		mover.ResumeCoroutines();
	}

	// Waits out the split pause, swipes from (0, 0) to (x, y) and plays the step out.
	void Swipe (float x, float y) {
		// The press is taken at (0, 0), Frame's default, so the release point alone gives the
		// swipe.
		Frame();
		Frame(down: true);
		Frame(up: true, x: x, y: y);
		for (int frame = 0; frame < 10; frame++)
			Frame();
	}

	[Fact]
	public void CameraEasesTowardTheTaggedObject () {
		player.transform.position = new Vector3(10, 1, 0);
		Frame();
		Assert.Equal("(5.0, 14.2, -27.0)", camera.transform.position.ToString());
	}

	[Fact]
	public void SwipeSquashesThenStepsOneTile () {
		Frame();
		Frame(down: true);
		// One press frame already shows the squash: 0.04 off y and 0.04 added to x.
		Assert.Equal(0.96f, player.transform.localScale.y, 3);
		Assert.Equal(1.04f, player.transform.localScale.x, 3);
		Frame(up: true, x: 60, y: 80);
		Frame();
		// A 10-unit step, from mover.distance, goes along +x for (60, 80): 2.0 after one frame and
		// 10.0 after nine more.
		Assert.Equal("(2.0, 1.0, 0.0)", player.transform.position.ToString());
		for (int frame = 0; frame < 9; frame++)
			Frame();
		Assert.Equal("(10.0, 1.0, 0.0)", player.transform.position.ToString());
		Assert.Equal("(1.0, 0.0, 0.0)", player.transform.forward.ToString());
		Assert.Equal("(1.0, 1.0, 1.0)", player.transform.localScale.ToString());
		// A release with no accepted press makes no step.
		Frame(up: true, x: -60, y: -80);
		Frame();
		Assert.Equal("(10.0, 1.0, 0.0)", player.transform.position.ToString());
	}

	/// <summary>
	/// In these rows the player moves only for "left" with (60, 80).
	/// </summary>
	[Theory]
	[InlineData("right", 60, 80, "(0.0, 0.0, 0.0)")]
	[InlineData("left", 60, 80, "(10.0, 1.0, 0.0)")]
	[InlineData("left", -60, -80, "(0.0, 0.0, 0.0)")]
	[InlineData("up", 80, -60, "(0.0, 0.0, 0.0)")]
	[InlineData("down", 80, 60, "(0.0, 0.0, 0.0)")]
	[InlineData("Lift", 80, 60, "(0.0, 0.0, 0.0)")]
	public void BlockedDirectionCancelsOnlyItsStep (string blocked, float x, float y, string end) {
		Globals.CantMoveDirection = blocked;
		Swipe(x, y);
		Assert.Equal(end, player.transform.position.ToString());
	}

	[Fact]
	public void WinStretchesThePlayerWhileInputAndCameraStay () {
		Frame();
		Globals.Goal = 1;
		// Vector3 is a struct with no Equals override, so this copy is later compared field by
		// field.
		Vector3 cameraAt = camera.transform.position;
		Swipe(60, 80);
		Assert.Equal("(0.0, 0.0, 0.0)", player.transform.position.ToString());
		Assert.Equal(cameraAt, camera.transform.position);
		Vector3 scale = player.transform.localScale;
		Assert.True(scale.y > 1.5f && scale.x < 0.7f && scale.z < 0.7f);
	}

	[Fact]
	public void SquashStopsAtItsLimitsAndNotWhenNoSquash () {
		Globals.NoSquash = true;
		Frame();
		Frame(down: true);
		Frame();
		Assert.Equal(new Vector3(1, 1, 1), player.transform.localScale);
		Globals.NoSquash = false;
		// After twenty frames the ranges show the squash has settled near 0.8 high and 1.2 wide.
		for (int frame = 0; frame < 20; frame++)
			Frame();
		Vector3 scale = player.transform.localScale;
		Assert.InRange(scale.y, 0.76f, 0.8f);
		Assert.InRange(scale.x, 1.2f, 1.25f);
		Assert.InRange(scale.z, 1.2f, 1.25f);
	}

	[Theory]
	[InlineData("OnPlatform", 0)]
	[InlineData("Looking", 1)]
	[InlineData("UIaction", 1)]
	public void SwipeIgnoredWhileAGlobalsGateIsNotIdle (string gate, int value) {
		// Reflection sets the named field, as the example loop does for Name=value lines.
		typeof(Globals).GetField(gate).SetValue(null, value);
		Swipe(60, 80);
		Assert.Equal("(0.0, 0.0, 0.0)", player.transform.position.ToString());
	}

	[Fact]
	public void SwipeIgnoredBeforeTheSplitPauseAndWhileAUIObjectIsSelected () {
		// This release comes on the test's very first frame, with no press before it.
		Frame(up: true, x: 60, y: 80);
		Frame();
		Assert.Equal("(0.0, 0.0, 0.0)", player.transform.position.ToString());
		EventSystem.current.currentSelectedGameObject = new GameObject("Button");
		Swipe(60, 80);
		Assert.Equal("(0.0, 0.0, 0.0)", player.transform.position.ToString());
	}

	[Fact]
	public void CameraStaysWhenCamFollowIsZero () {
		// The camera starts at the origin, so a zero reading means it never moved.
		Globals.CamFollow = 0;
		Frame();
		Assert.Equal("(0.0, 0.0, 0.0)", camera.transform.position.ToString());
	}
}
