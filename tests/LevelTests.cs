/*
 * Drives the level scenes through the Play helpers and checks the level rules: parking by holding
 * a bay's four markers, boarding and the next bay opening, crowd cheers, health, the timer, the
 * heavy soldier, pause, briefing, the drive buttons, the steering wheel, the camera, the bus
 * colour, the guide and the arrow. Each test loads a scene, feeds text commands such as enter,
 * wait, hit, click, touch and key through Run, and then reads which objects are active, component
 * values, PlayerPrefs and the static outcome flags. The Play constructor resets saved values, time
 * scale, outcome flags, platform, touches and the quit flag, so every test starts from the same
 * state.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// The tests read the bus rigidbody being kinematic as the bus being held in a bay.
	/// </summary>
	static bool Parked() { return Get<Rigidbody>("Bus").isKinematic; }
	static VehicleCamera Camera() { return Get<VehicleCamera>("Main Camera"); }
	/// <summary>
	/// Multiplies the rotation by 360 so asserts can use steps such as 8, 14 and 360.
	/// </summary>
	static float Steer() { return Get<SteeringController>("SteeringController").getRotation() * 360; }

	[Fact]
	public void TwoBays_ParkBoardMoveOnAndComplete()
	{
		Load("Level1");
		Park(1);
		Assert.True(Parked());
		Assert.True(On("Passengers1"));
		Assert.True(On("TouristWalking"));
		// While parked, the camera turns to a fixed yaw and angle, and the camera's audio source
		// is off.
		Assert.Equal(-85, Camera().yRotation);
		Assert.Equal(62, Camera().Angle);
		Assert.False(Get<AudioSource>("Main Camera").enabled);
		// Nine more seconds end boarding: the bus is released, bay 1 and its passengers go off,
		// bay 2 opens with the arrow on it, and the camera yaw returns to 0.
		Run("wait 9");
		Assert.False(Parked());
		Assert.False(On("Parking1"));
		Assert.False(On("Passengers1"));
		Assert.True(On("Parking2"));
		Assert.Equal(Obj("Parking2").transform, Get<TargetScript>("Arrow").target);
		Assert.Equal(0, Camera().yRotation);
		Park(2);
		Assert.True(Parked());
		Assert.True(On("Passengers2"));
		Assert.True(Get<AudioSource>("MissionComplete").enabled);
		Assert.False(On("CompletePanel"));
		// The complete panel is not on right after bay 2 parks, only six seconds later, by which
		// time unlockedLevels has risen to 2.
		Run("wait 6");
		Assert.True(On("CompletePanel"));
		Assert.Equal(2, Pref("unlockedLevels"));
	}

	[Fact]
	public void BayCountsOnlyWhileAllFourMarkersAreHeldAtOnce()
	{
		Load("Level1");
		// Three markers held for a second do not park the bus.
		Run("enter Front1", "enter Back1", "enter Left1", "wait 1");
		Assert.False(Parked());
		// Dropping Front1 while adding Right1 keeps the count at three, so all four are never held
		// at once and ten seconds pass with no boarding and no next bay.
		Run("exit Front1", "enter Right1", "wait 10");
		Assert.False(Parked());
		Assert.False(On("Passengers1"));
		Assert.False(On("Parking2"));
		// Re-entering Front1 completes the set, and the bus parks with no wait.
		Run("enter Front1");
		Assert.True(Parked());
	}

	[Fact]
	public void ThreeBays_WalkersWalkToTheBayAndBoard()
	{
		Load("Level4");
		// Before any bay, walker P1's spawner is off and it has no clip.
		Assert.False(Get<InstantiateController>("P1").enabled);
		Assert.Null(Get<Animation>("P1").clip);
		// Parking bay 1 for a second enables walkers P1 to P4 only and sets P1 walking, already
		// within 5 units of the bay.
		Park(1, 1);
		for (int p = 1; p <= 4; p++) Assert.True(Get<InstantiateController>("P" + p).enabled);
		Assert.False(Get<InstantiateController>("P5").enabled);
		Assert.Equal("Move_Walk225", Get<Animation>("P1").clip);
		Assert.True(Vector3.Distance(Obj("P1").transform.position, Obj("Parking1").transform.position) < 5);
		// On this level, bay 1 never shows a Passengers object, and bay 2 is open four seconds
		// later.
		Run("wait 4");
		Assert.False(On("Passengers1"));
		Assert.True(On("Parking2"));
		// A 5-second wait at bay 2 enables P5 to P7 and opens bay 3, again without Passengers2.
		Park(2, 5);
		for (int p = 5; p <= 7; p++) Assert.True(Get<InstantiateController>("P" + p).enabled);
		Assert.False(On("Passengers2"));
		Assert.True(On("Parking3"));
		// Bay 3 is the last and the only one that shows its passengers; the complete panel follows
		// five seconds later.
		Park(3);
		Assert.True(On("Passengers3"));
		Run("wait 5");
		Assert.True(On("CompletePanel"));
	}

	[Fact]
	public void FourBays_EachBoardsThenOpensTheNext()
	{
		Load("Level5");
		// Boarding times for bays 1 to 3. Park already waits 0.1, so waiting 0.1 less lands
		// exactly on the time, e.g. 0.1 + 4.9 = 5 for bay 1, when the passengers are gone and the
		// next bay and the arrow are set.
		double[] waits = { 5, 5, 7.5 };
		for (int bay = 1; bay <= 3; bay++)
		{
			Park(bay);
			Assert.True(On("Passengers" + bay));
			// Invariant culture writes 7.4 with a point, so the command parses the same in every
			// culture.
			Run("wait " + (waits[bay - 1] - 0.1).ToString(CultureInfo.InvariantCulture));
			Assert.False(On("Passengers" + bay));
			Assert.True(On("Parking" + (bay + 1)));
			Assert.Equal(Obj("Parking" + (bay + 1)).transform, Get<TargetScript>("Arrow").target);
		}
		// Bay 4 is the last; after five seconds there the complete panel is on.
		Park(4, 5);
		Assert.True(On("CompletePanel"));
	}

	[Fact]
	public void FiveBays_TwoWalkersABayThenTheLastBoards()
	{
		Load("Level9");
		for (int bay = 1; bay <= 4; bay++)
		{
			// Bays 1 to 3 board in 2.5 seconds and bay 4 in 7. Bay n enables walkers 2n-1 and 2n,
			// e.g. P5 and P6 for bay 3.
			Park(bay, bay == 4 ? 7 : 2.5);
			Assert.True(Get<InstantiateController>("P" + (2 * bay - 1)).enabled);
			Assert.True(Get<InstantiateController>("P" + 2 * bay).enabled);
			Assert.False(On("Passengers" + bay));
			Assert.True(On("Parking" + (bay + 1)));
		}
		// Only bay 5, the last, shows its Passengers object.
		Park(5);
		Assert.True(On("Passengers5"));
		Run("wait 5");
		Assert.True(On("CompletePanel"));
	}

	[Theory]
	[InlineData("Level1")]
	[InlineData("Level4")]
	public void CrowdCheersEvery32SecondsAfterTheFirstBay_SilentOnceTheLevelEnds(string level)
	{
		Load(level);
		// Forty seconds before any parking bring no cheer, because the count starts at the first
		// bay.
		Run("wait 40");
		// After 31.9 seconds at bay 1 there is no play yet; at 32 there is one, and at 64 a
		// second.
		Park(1, 31.9);
		Assert.Equal(0, Get<AudioSource>("CrowdCheers").played);
		Run("wait 0.1");
		Assert.Equal(1, Get<AudioSource>("CrowdCheers").played);
		Run("wait 32");
		Assert.Equal(2, Get<AudioSource>("CrowdCheers").played);
		// Failing at about 64 seconds and waiting to 104, past the 96 mark, adds no play.
		Run("hit HeavySoldier", "wait 40");
		Assert.True(On("FailPanel"));
		Assert.Equal(2, Get<AudioSource>("CrowdCheers").played);
	}

	[Fact]
	public void LevelComplete_UnlocksTheNext_NextRestartAndMenu()
	{
		// levelNumber 1 is what OnNextClick raises to 2.
		PlayerPrefs.SetInt("levelNumber", 1);
		Load("Level1");
		Finish("Level1");
		Assert.True(On("CompletePanel"));
		// On completion the bus goes off and time freezes at scale 0.
		Assert.False(On("Bus"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, Pref("unlockedLevels"));
		// Next loads Level2, stores levelNumber 2, restores time and clears the completed flag.
		Run("click OnNextClick");
		Assert.Equal("Level2", Scene());
		Assert.Equal(2, Pref("levelNumber"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(GamePlayValues.isLevelCompleted);
		Finish("Level2");
		// Restart reloads the same scene with the panel off and time running.
		Run("click OnRestartClick");
		Assert.Equal("Level2", Scene());
		Assert.False(On("CompletePanel"));
		Assert.Equal(1, Time.timeScale);
		Finish("Level2");
		// Menu goes to MainMenu and also restores time and clears the flag.
		Run("click OnMenuClick");
		Assert.Equal("MainMenu", Scene());
		Assert.Equal(1, Time.timeScale);
		Assert.False(GamePlayValues.isLevelCompleted);
	}

	[Theory]
	[InlineData("Level3", 3, 7, 7, "Level4")]
	[InlineData("Level1", 0, 0, 2, "Level2")]
	[InlineData("Level10", 10, 10, 11, "Level10")]
	public void FinishingRaisesUnlockedLevelsOnlyToTheNext_LevelZeroIsOne_NextAfterTenLoadsNothing(string level, int number, int unlocked, int raised, string next)
	{
		PlayerPrefs.SetInt("levelNumber", number);
		PlayerPrefs.SetInt("unlockedLevels", unlocked);
		Load(level);
		Finish(level);
		Assert.Equal(raised, Pref("unlockedLevels"));
		Run("click OnNextClick");
		Assert.Equal(next, Scene());
		// Substring(5) skips "Level", so Level4 expects levelNumber 4 and Level10 keeps 10.
		Assert.Equal(int.Parse(next.Substring(5)), Pref("levelNumber"));
	}

	[Fact]
	public void HealthBar_RoadIsFree_SixteenHitsLeaveTheLevel_TheSeventeenthFailsIt()
	{
		Load("Level1");
		// A Road hit leaves the bar at full scale 1.
		Run("hit Road");
		Assert.Equal(1, Obj("HealthBar").transform.localScale.x);
		// Sixteen Wall hits shrink the bar without emptying it; the seventeenth fails the level.
		for (int hit = 1; hit <= 16; hit++) Run("hit Wall");
		Assert.False(On("FailPanel"));
		Assert.True(Obj("HealthBar").transform.localScale.x > 0);
		Run("hit Wall");
		Assert.True(On("FailPanel"));
		Assert.True(Get<AudioSource>("MissionFailOnHealth").enabled);
		// After the failure, the bar scale reads 1 again.
		Assert.Equal(1, Obj("HealthBar").transform.localScale.x);
		// 18 plays: one for the Road hit and one for each of the 17 Wall hits.
		Assert.Equal(18, Get<AudioSource>("BusHitSound").played);
	}

	[Fact]
	public void HeavySoldierHidesTheGamePanelAndFailsThreeSecondsLater()
	{
		Load("Level1");
		// At 2.8 seconds the gameplay panel is hidden but the fail flag is still false; at 3.0 the
		// fail panel shows.
		Run("hit HeavySoldier", "wait 2.8");
		Assert.False(On("GamePlay"));
		Assert.False(GamePlayValues.isLevelFailed);
		Run("wait 0.2");
		Assert.True(On("FailPanel"));
	}

	[Fact]
	public void TimerBorrowsAMinute_DoesNotPadSeconds_AndFailsOnceAtZero()
	{
		Load("Level1");
		// Seconds are shown without a leading zero, so 50.1 seconds in, the display reads 2:9.
		Assert.Equal("2:59", Get<Text>("Timer").text);
		Run("wait 50", "wait 0.1");
		Assert.Equal("2:9", Get<Text>("Timer").text);
		Assert.False(GamePlayValues.isLevelFailed);
		// A total of 180.1 seconds passes zero. The output must contain a time end log line, the
		// fail panel is on, the timer is hidden and the time-over sound is enabled.
		string said = Run("wait 130");
		Assert.Contains("log time end\n", said);
		Assert.True(On("FailPanel"));
		Assert.False(On("Timer"));
		Assert.True(Get<AudioSource>("TimeOver").enabled);
	}

	[Fact]
	public void LevelFail_PanelOn_BusAndEngineSoundsOff_RestartAndMenu()
	{
		Load("Level1");
		// Pressing race first turns RaceSound on, so the check shows that failing turns the engine
		// sounds off.
		Run("click OnRaceClickDown", "hit HeavySoldier", "wait 3");
		Assert.True(On("FailPanel"));
		Assert.False(On("Bus"));
		Assert.False(On("RaceSound") || On("IdleSound") || On("ReverseSound"));
		Assert.False(Get<AudioSource>("Main Camera").enabled);
		Assert.Equal(0, Time.timeScale);
		Run("click OnRestartClick");
		Assert.Equal("Level1", Scene());
		Assert.True(On("Bus"));
		Assert.False(On("FailPanel"));
		Assert.Equal(1, Time.timeScale);
		// Going to the menu after a second failure clears the fail flag.
		Run("hit HeavySoldier", "wait 3", "click OnMenuClick");
		Assert.Equal("MainMenu", Scene());
		Assert.False(GamePlayValues.isLevelFailed);
	}

	[Fact]
	public void PauseStopsTimeAndTheTimer_ResumeGoesOnFromThere()
	{
		Load("Level1");
		Run("wait 3", "click OnPauseClick");
		// With scale 0, five seconds of waiting leave the captured remaining time unchanged.
		float seconds = Get<TimeController>("TimeController").secondsRemaining;
		Assert.True(On("PausePanel"));
		Assert.False(On("Bus"));
		Assert.Equal(0, Time.timeScale);
		Run("wait 5");
		Assert.Equal(seconds, Get<TimeController>("TimeController").secondsRemaining);
		// After resuming, a 1.9-second wait is expected to take exactly 2 off the remaining time.
		Run("click OnResumeClick", "wait 1.9");
		Assert.False(On("PausePanel"));
		Assert.True(On("Bus"));
		Assert.Equal(seconds - 2, Get<TimeController>("TimeController").secondsRemaining);
	}

	[Fact]
	public void BriefingShowsTheLevelsBriefAndFreezesTime_TheCrossClosesIt()
	{
		// levelNumber 2 picks brief L2 and leaves L1 hidden.
		PlayerPrefs.SetInt("levelNumber", 2);
		Load("Level2");
		Run("click OnBriefing");
		Assert.True(On("BriefScreen"));
		Assert.True(On("L2"));
		Assert.False(On("L1"));
		Assert.False(On("GamePlay"));
		Assert.Equal(0, Time.timeScale);
		Run("click OnBriefCross");
		Assert.False(On("BriefScreen"));
		Assert.True(On("GamePlay"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DriveButtonsSetTheirFlagsAndSwapEngineSounds()
	{
		Load("Level1");
		UINController ui = Get<UINController>("UINController");
		// Each press sets its flag and shows its engine sound; release clears both and brings back
		// IdleSound.
		Run("click OnRaceClickDown");
		Assert.True(ui.isMoveForward);
		Assert.True(On("RaceSound"));
		Assert.False(On("IdleSound") || On("MissionStart"));
		Run("click OnRaceClickUp");
		Assert.False(ui.isMoveForward || On("RaceSound"));
		Assert.True(On("IdleSound"));
		Run("click OnBreakClickDown");
		Assert.True(ui.isMoveBackward && On("ReverseSound"));
		Assert.False(On("IdleSound"));
		Run("click OnBreakClickUp");
		Assert.False(ui.isMoveBackward || On("ReverseSound"));
		Assert.True(On("IdleSound"));
		// Left and right are separate flags, so both can be held at once.
		Run("click OnLeftClickDown", "click OnRightClickDown");
		Assert.True(ui.isMoveLeft && ui.isMoveRight);
		Run("click OnLeftClickUp", "click OnRightClickUp");
		Assert.False(ui.isMoveLeft || ui.isMoveRight);
	}

	[Fact]
	public void WheelTurnsWithATouchOnIt_AndSpringsBack14DegreesAFrame()
	{
		Load("Level1");
		// The touch starts on the wheel at 190,140, and two moves turn it past -60.
		Run("touch Began 190 140", "touch Moved 150 180", "touch Moved 100 150");
		float turned = Steer();
		Assert.True(turned < -60);
		Run("touch Ended 100 150");
		// The wheel springs back 14 a frame: +14 on release, +28 after one more 0.1 wait, and
		// exactly 0, not past it, within a second.
		Assert.Equal(turned + 14, Steer(), 3);
		Run("wait 0.1");
		Assert.Equal(turned + 28, Steer(), 3);
		Run("wait 1");
		Assert.Equal(0, Steer());
	}

	[Fact]
	public void WheelIgnoresTouchesOffItAndOtherFingers()
	{
		Load("Level1");
		// A drag that begins off the wheel at 600,300 leaves it at 0.
		Run("touch Began 600 300", "touch Moved 650 350", "touch Moved 600 400", "touch Ended 600 400");
		Assert.Equal(0, Steer());
		Run("touch Began 190 140");
		// A second finger, fingerId 1, moving over the wheel is ignored while the first finger
		// stays still.
		Input.touches.Add(new Touch { position = new Vector2(150, 180), phase = TouchPhase.Moved, fingerId = 1 });
		Run("wait 0.1");
		Input.touches[1] = new Touch { position = new Vector2(100, 150), phase = TouchPhase.Moved, fingerId = 1 };
		Run("wait 0.1");
		Assert.Equal(0, Steer());
	}

	[Fact]
	public void EditorKeyboardAdds8TimesTheAxis_StaysWithinOne_AndTheMouseDragsTheWheel()
	{
		// On the editor platform, each arrow press adds 8 times the axis: one right gives 8, and
		// two lefts then net -8.
		Application.platform = RuntimePlatform.WindowsEditor;
		Load("Level1");
		Run("key RightArrow");
		Assert.Equal(8, Steer(), 3);
		Run("key LeftArrow", "key LeftArrow");
		Assert.Equal(-8, Steer(), 3);
		// Fifty presses from -8 would reach 392, but the value stops at 360, rotation 1.
		for (int press = 0; press < 50; press++) Run("key RightArrow");
		Assert.Equal(360, Steer());
		// The mouse drag still turns the wheel below 300.
		Run("touch Began 190 140", "touch Moved 150 180", "touch Moved 100 150");
		Assert.True(Steer() < 300);
	}

	[Fact]
	public void CameraViewSwitchesInnerAndOuter_TheCameraFollowsTheBus()
	{
		Load("Level1");
		Transform camera = Obj("Main Camera").transform;
		// The outer view starts behind the bus, facing +z.
		Assert.True(camera.position.z < -20 && camera.forward.z > 0);
		Run("click OnCameraClick");
		Assert.True(On("cameraView"));
		Assert.False(On("body") || On("fr") || On("fl"));
		// The inner view hides body, fr and fl and sets the distance to -6.87.
		Assert.Equal(-6.87f, Camera().distance);
		Assert.True(camera.position.z > 0 && camera.forward.z > 0);
		// 3.1 - 6.87 × sin 13.76° ≈ 3.1 - 1.63 = 1.47.
		Assert.Equal(3.1f - 6.87f * Mathf.Sin(13.76f * Mathf.Deg2Rad), camera.position.y, 3);
		Run("click OnCameraClick");
		Assert.False(On("cameraView"));
		Assert.True(On("body") && On("fr") && On("fl"));
		// Outer height 1 + 28.4 × sin 20° ≈ 1 + 9.71 = 10.71.
		Assert.Equal(1 + 28.4f * Mathf.Sin(20 * Mathf.Deg2Rad), camera.position.y, 3);
		Park(1);
		// After bay 1, the camera has followed the bus past x 10.
		Assert.True(camera.position.x > 10);
	}

	[Fact]
	public void BusColourFollowsTheStoredColour_OthersLeaveIt()
	{
		// Colour 9 leaves the body texture unset; colour 3 gives SkyBlue on the next tick.
		PlayerPrefs.SetInt("Color", 9);
		Load("Level1");
		Assert.Null(Get<Renderer>("body").material.mainTexture);
		PlayerPrefs.SetInt("Color", 3);
		Run("wait 0.1");
		Assert.Equal("SkyBlue", Get<Renderer>("body").material.mainTexture.name);
		// Colour 0 keeps whatever texture is already on the body.
		PlayerPrefs.SetInt("Color", 0);
		Run("wait 0.1");
		Assert.Equal("SkyBlue", Get<Renderer>("body").material.mainTexture.name);
	}

	[Fact]
	public void GuideFacesTheNextWaypointAfterEachCube_AndLeavesAtASideMarker()
	{
		Load("Level1");
		Transform guide = Obj("Guide").transform;
		// Entering Cube turns the guide toward Cube1, compared through Cube1's normalised x.
		Run("enter Cube");
		Assert.Equal(Obj("Cube1").transform.position.normalized.x, guide.forward.x, 3);
		Run("enter Cube1");
		Assert.Equal(0, guide.forward.x, 3);
		// Entering a side marker of bay 1 deactivates the guide.
		Run("enter Left1");
		Assert.False(On("Guide"));
	}

	[Fact]
	public void ArrowPointsAtTheCurrentBay()
	{
		Load("Level1");
		Transform arrow = Obj("Arrow").transform;
		Assert.Equal(0, arrow.forward.x, 3);
		// After 9.1 seconds bay 1 has boarded, and the arrow turns toward bay 2.
		Park(1, 9.1);
		Assert.Equal(Obj("Parking2").transform.position.normalized.x, arrow.forward.x, 3);
	}
}
