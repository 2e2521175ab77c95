// The start's "InGame" level and the prefabs and resources it loads, built in code in their plainest working form.
// Units are the scripts' own: the pitch runs along z from the bowler's stumps at -StumpsZ to the batsman's at
// StumpsZ, y is up, and the boundary lies Boundary units from the middle.
using UnityEngine;

public static partial class InGameLevel
{
	/// <summary>
	/// z of the stumps at the batsman's end, as BallScript clamps the accuracy ball.
	/// </summary>
	const float StumpsZ = 29.46f;
	/// <summary>
	/// z of the popping creases (the batsman's end; the bowler's end is its negative).
	/// </summary>
	const float CreaseZ = 26f;
	static readonly string[] Grounds = { "BRIT OVAL", "EDGBASTON", "SWALEC" };

	static GameObject stumpsPrefab;

	public static void Register()
	{
		Engine.RegisterLevel("InGame", Build);
		foreach (string ground in Grounds)
		{
			Engine.RegisterResource("Prefabs/Stadium/" + ground, Stadium(ground));
		}
		Engine.RegisterResource("Toss/Toss - Umpire", TossFigure("Toss - Umpire", new Vector3(0f, 0f, 0f), WrapMode.Once));
		Engine.RegisterResource("Toss/Toss - Player_Captain", TossFigure("Toss - Player_Captain", new Vector3(-3f, 0f, 1.5f), WrapMode.Loop));
		Engine.RegisterResource("Toss/Toss -Opponent_Captain", TossFigure("Toss -Opponent_Captain", new Vector3(3f, 0f, 1.5f), WrapMode.Loop));
		stumpsPrefab = StumpsPrefab();
	}

	static void Build()
	{
		// Created first, so its Start (which instantiates the stadium) runs before the others look for it.
		InGamecontroller controller = Obj("InGamecontroller", null, Vector3.zero).AddComponent<InGamecontroller>();
		controller.playerMaterial = Mat("playerMaterial");
		controller.playerPropsMaterial = Mat("playerPropsMaterial");
		controller.opponentMaterial = Mat("opponentMaterial");
		controller.opponentPropsMaterial = Mat("opponentPropsMaterial");
		controller.RunnerMaterial = Mat("RunnerMaterial");
		controller.RunnerPropsMaterial = Mat("RunnerPropsMaterial");
		controller.fielderMaterial = Mat("fielderMaterial");
		controller.FielderPropsMaterial = Mat("FielderPropsMaterial");
		controller.BatsmanAnimationClips = BatsmanClips();
		controller.RunPositons = new Transform[]
		{
			Obj("RunPosition_KeeperEnd", null, new Vector3(-1.2f, 0f, CreaseZ)).transform,
			Obj("RunPosition_BowlerEnd", null, new Vector3(2.5f, 0f, -CreaseZ)).transform
		};
		controller.stumps = stumpsPrefab.transform;
		controller.ExitPosition = Obj("ExitPosition", null, new Vector3(55f, 0f, 85f)).transform;
		controller.BatsManEnterPosition = Obj("BatsManEnterPosition", null, new Vector3(35f, 0f, 65f)).transform;
		controller.RunnerEnterPosition = Obj("RunnerEnterPosition", null, new Vector3(40f, 0f, 10f)).transform;

		Transform swipe = Obj("SwipeIndicator", null, new Vector3(0f, 0f, CreaseZ)).transform;

		// The ball, its shadow, the timing view and the cursor.
		GameObject ballObject = Obj("Ball", null, new Vector3(-1.4f, 6.5f, -32.5f));
		ballObject.tag = "Ball";
		ballObject.AddComponent<SphereCollider>().radius = 0.4f;
		ballObject.AddComponent<Rigidbody>().isKinematic = true;
		AddRenderer(ballObject, "Ball");
		BallScript ball = ballObject.AddComponent<BallScript>();
		ball.ballShadow = Obj("BallShadow", null, new Vector3(-1.4f, 0.02f, -32.5f)).transform;
		AddRenderer(ball.ballShadow.gameObject, "BallShadow");
		GameObject pitch = Obj("Pitch", null, Vector3.zero);
		Box(pitch, new Vector3(0f, -0.45f, 0f), new Vector3(10f, 1f, 2f * StumpsZ + 4f), false);
		ball.PitchCollider = pitch.transform;
		ball.Accuracy_Ball = Obj("Accuracy_Ball", null, new Vector3(0f, -100f, -StumpsZ)).transform;
		AddRenderer(ball.Accuracy_Ball.gameObject, "Accuracy_Ball");
		// Where the accuracy ball stands (the ball's z a step before the bat's trigger took it)
		// for each timing; the bat's trigger spans z 23 to 26.
		float[] timingZ = { 19f, 20.7f, 22.3f, 23.9f, 25.5f };
		ball.shotAccuracyTypes = new Transform[timingZ.Length];
		for (int i = 0; i < timingZ.Length; i++)
		{
			ball.shotAccuracyTypes[i] = Obj(((SHOT_ACCURACY)i).ToString(), null, new Vector3(0f, -100f, timingZ[i])).transform;
		}

		GameObject cursor = Obj("BallCursor", null, new Vector3(0f, 0f, 13f));
		cursor.tag = "Ball_Cursor";
		GameObject cursorSprite = Obj("BallCursorSprite", cursor.transform, new Vector3(0f, 0.05f, 0f));
		AddRenderer(cursorSprite, "Ball_Cursor");
		cursorSprite.AddComponent<Ball_Cursor_Animate>();
		cursor.AddComponent<BallCursor>();
		cursor.AddComponent<TapControl>();

		BallIndicatorScript indicator = Obj("BallIndicator", null, Vector3.zero).AddComponent<BallIndicatorScript>();
		indicator.indicatorLength = 183;
		indicator.bowlingMaxSpeed = 150;
		indicator.bowlingMinSpeed = 110;
		// Pitching points in BALL_LENGTH_TYPES order, from the yorker at the batsman's feet back.
		float[] lengthZ = { 23f, 18.5f, 13f, 7f, 1f };
		indicator.BallLengthTypes = new Transform[lengthZ.Length];
		for (int i = 0; i < lengthZ.Length; i++)
		{
			indicator.BallLengthTypes[i] = Obj(((BALL_LENGTH_TYPES)i).ToString(), null, new Vector3(0f, 0f, lengthZ[i])).transform;
		}

		Cameras(ball.shotAccuracyTypes[0].position);

		// The batsmen: only the batting side's is active.
		bool playerBatting = PlayerPrefs.GetInt("isPlayerBatting") == 1;
		controller.playerBatsMan_RH = Batsman("PlayerBatsMan_RH", controller.playerMaterial, controller.playerPropsMaterial, controller.BatsmanAnimationClips, playerBatting);
		controller.OpponentBatsMan_RH = Batsman("OpponentBatsMan_RH", controller.opponentMaterial, controller.opponentPropsMaterial, controller.BatsmanAnimationClips, !playerBatting);

		GameObject runner = Obj("Runner", null, controller.RunPositons[1].position);
		Box(runner, new Vector3(0f, 3f, 0f), new Vector3(2f, 6f, 2f), false);
		CharacterController runnerController = runner.AddComponent<CharacterController>();
		runnerController.center = new Vector3(0f, 3f, 0f);
		runnerController.radius = 1f;
		runnerController.height = 6f;
		Clips(runner, controller.BatsmanAnimationClips, null);
		runner.AddComponent<SkinnedMeshRenderer>().sharedMaterial = controller.RunnerMaterial;
		runner.AddComponent<Runner>();

		UmpireObject();

		// The bowler: child 0 is the body with the clip Animation; the root's Animation plays the run-up.
		GameObject bowlerObject = Obj("Bowler", null, new Vector3(-2f, 0f, -34f));
		GameObject bowlerBody = Obj("BowlerBody", bowlerObject.transform, Vector3.zero);
		bowlerBody.AddComponent<Animation>().playAutomatically = false;
		SkinnedMeshRenderer bowlerSkin = bowlerBody.AddComponent<SkinnedMeshRenderer>();
		bowlerSkin.sharedMaterial = controller.fielderMaterial;
		GameObject release = Obj("BallReleasePosition", bowlerBody.transform, new Vector3(0.6f, 6.5f, 1.5f));
		AddRenderer(release, "Ball");
		BowlerScript bowler = bowlerObject.AddComponent<BowlerScript>();
		bowler.animationClip = BowlerClips();
		Clips(bowlerObject, new AnimationClip[] { bowler.animationClip[11], bowler.animationClip[12], bowler.animationClip[13], bowler.animationClip[14] }, null);
		bowler.SkinMeshRenderer = bowlerSkin;
		bowler.BallReleasePosition = release.transform;
		bowler.BallToThrow = ballObject.transform;
		bowler.ball = ballObject.transform;
		bowler.FastBowlerPos = Obj("FastBowlerPos", null, new Vector3(-2f, 0f, -34f)).transform;
		bowler.SpinBowlerPos = Obj("SpinBowlerPos", null, new Vector3(-2f, 0f, -33f)).transform;
		bowler.ReturnBackLeftPosition = Obj("ReturnBackLeftPosition", null, new Vector3(-3f, 0f, -36f)).transform;
		bowler.ReturnBackLeftPosition.eulerAngles = new Vector3(0f, 180f, 0f);
		bowler.ReturnBackRightPosition = Obj("ReturnBackRightPosition", null, new Vector3(3f, 0f, -36f)).transform;
		bowler.ReturnBackRightPosition.eulerAngles = new Vector3(0f, 180f, 0f);
		bowler.IdleAnimSpeed = 1f;
		bowler.idleToRunPoseAnimSpeed = 1f;
		bowler.RunCycleAnimationSpeed = 1f;
		bowler.BallThrowAnimationSpeed = 1f;
		// The ball leaves the hand this far into the run-up clip: 1.5 s of the pace run, 1.1 s of the spin one.
		bowler.ballReleaseNormalizedTime = 0.47f;

		// The fielders: the bowler's double (the bowler once he has bowled), then nine in the field.
		AnimationClip[] fielderClips = FielderClips();
		// The double stands clear of the ball in the bowler's hand until the bowler becomes him.
		Fielder bowlerDouble = FielderObject("BowlerFielder", new Vector3(-10f, 0f, -45f), fielderClips, controller.fielderMaterial, ballObject.transform, swipe);
		bowlerDouble.Bowler = bowlerObject.transform;
		bowler.Fielder = bowlerDouble.gameObject;
		for (int i = 0; i < FieldingSpots; i++)
		{
			FielderObject("Fielder " + (i + 1), FieldingSpot(10, i), fielderClips, controller.fielderMaterial, ballObject.transform, swipe);
		}

		ball.WicketKeeperGlovesPosition = KeeperObject(controller.fielderMaterial);

		Obj("Effects", null, Vector3.zero).AddComponent<Effects>();
		EffectRig();
		Obj("Banners", null, Vector3.zero).AddComponent<Banners>();
		Obj("CheerGirls", null, Vector3.zero).AddComponent<CheerGirls>();
		Obj("Tutorial", null, Vector3.zero).AddComponent<Tutorial>();
		GameObject fps = Obj("FPS", null, new Vector3(0.01f, 0.99f, 0f));
		fps.AddComponent<GUIText>().fontSize = 14;
		fps.AddComponent<FPSHUD>();
	}

	/// <summary>
	/// The main camera with CameraManager and the cutscene cameras, each disabled until CameraManager
	/// turns it on.
	/// </summary>
	static void Cameras(Vector3 accuracyView)
	{
		Camera main = Levels.MainCamera();
		CameraManager manager = main.gameObject.AddComponent<CameraManager>();
		manager.PitchCameraPosition = new Vector3(0f, 20f, -90f);
		manager.PitchCameraAngles = new Vector3(10f, 0f, 0f);
		main.transform.position = manager.PitchCameraPosition;
		main.transform.eulerAngles = manager.PitchCameraAngles;
		main.fieldOfView = 18f;
		manager.fasterClip = Clip("FollowFastBowler", 3.2f, WrapMode.Once);
		manager.spinnerClip = Clip("FollowSpinBowler", 2.4f, WrapMode.Once);
		Clips(main.gameObject, new AnimationClip[] { manager.fasterClip, manager.spinnerClip }, null);

		AnimationClip[] flyOvers = new AnimationClip[Grounds.Length];
		for (int i = 0; i < Grounds.Length; i++)
		{
			flyOvers[i] = Clip(Grounds[i] + "_GroundView", 6f, WrapMode.Once);
		}
		manager.EntireGroundViewCamera = CutCamera("EntireGroundViewCamera", new Vector3(0f, 150f, -320f), new Vector3(20f, 0f, 0f), flyOvers, null);
		manager.UmpireDecisionCamera = CutCamera("UmpireDecisionCamera", new Vector3(-1f, 6f, -22f), new Vector3(12f, 180f, 0f), null, null);
		manager.WK_RH_StumpingCamera = CutCamera("WK_RH_StumpingCamera", new Vector3(12f, 5f, StumpsZ + 1.5f), new Vector3(10f, -90f, 0f), null, null);
		manager.WK_LH_StumpingCamera = CutCamera("WK_LH_StumpingCamera", new Vector3(-12f, 5f, StumpsZ + 1.5f), new Vector3(10f, 90f, 0f), null, null);
		manager.DissapointCamera = CutCamera("DissapointCamera", new Vector3(-1.2f, 5f, 14f), new Vector3(5f, 0f, 0f), null, null);
		manager.ExitCamera = CutCamera("ExitCamera", new Vector3(-1.2f, 8f, 12f), new Vector3(15f, 0f, 0f), null, null);
		AnimationClip entering = Clip("BatsmanEnteringGround", 6f, WrapMode.Once);
		manager.BatsmanEnteringCamera = CutCamera("BatsmanEnteringCamera", new Vector3(20f, 10f, 10f), new Vector3(10f, 30f, 0f), new AnimationClip[] { entering }, entering);
		AnimationClip cheering = Clip("CheerGirlsView", 8f, WrapMode.Once);
		manager.CheerGirlsCamera = CutCamera("CheerGirlsCamera", new Vector3(0f, 10f, 170f), new Vector3(5f, 0f, 0f), new AnimationClip[] { cheering }, cheering);
		manager.TossCamera = CutCamera("TossCamera", new Vector3(0f, 5f, -14f), new Vector3(10f, 0f, 0f), null, null);
		manager.FieldViewCamera = CutCamera("FieldViewCamera", new Vector3(0f, 450f, 0f), new Vector3(90f, 0f, 0f), null, null);
		manager.BatsManRunningCamera = CutCamera("BatsManRunningCamera", new Vector3(70f, 25f, 0f), new Vector3(15f, -90f, 0f), null, null);
		AnimationClip returning = Clip("BowlerReturnBack", 3f, WrapMode.Once);
		manager.BowlerReturnBackCamera = CutCamera("BowlerReturnBackCamera", new Vector3(10f, 12f, -60f), new Vector3(10f, -20f, 0f), new AnimationClip[] { returning }, returning);
		manager.ShotAccuracyCamera = CutCamera("ShotAccuracyCamera", new Vector3(40f, accuracyView.y, 10f), new Vector3(0f, -90f, 0f), null, null);
	}

	/// <summary>
	/// One of the two batsmen at the keeper's end: the bat's trigger (tag Bat, which BatsmanScript
	/// turns on for a shot) and the body (tag BatsMan) in front of the stumps.
	/// </summary>
	static Transform Batsman(string name, Material kit, Material props, AnimationClip[] clips, bool active)
	{
		GameObject batsman = Obj(name, null, new Vector3(-1.2f, 0f, CreaseZ));
		batsman.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		Clips(batsman, clips, null);
		batsman.AddComponent<SkinnedMeshRenderer>().sharedMaterial = kit;
		GameObject bat = Obj("Bat", batsman.transform, Vector3.zero);
		bat.tag = "Bat";
		Box(bat, new Vector3(-1.5f, 2.5f, 1.5f), new Vector3(4f, 5f, 3f), true);
		bat.AddComponent<MeshRenderer>().sharedMaterial = props;
		GameObject body = Obj("Body", batsman.transform, Vector3.zero);
		body.tag = "BatsMan";
		Box(body, new Vector3(0f, 3f, 0f), new Vector3(1.6f, 6f, 3f), false);
		batsman.AddComponent<BatsmanScript>();
		batsman.SetActive(active);
		return batsman.transform;
	}

	static void UmpireObject()
	{
		GameObject umpire = Obj("Umpire", null, new Vector3(-1f, 0f, -38f));
		AnimationClip[] clips = new AnimationClip[7];
		for (int i = 0; i < clips.Length; i++)
		{
			UMPIRE_DECISION decision = (UMPIRE_DECISION)i;
			clips[i] = Clip(decision.ToString(), decision == UMPIRE_DECISION.IDLE ? 3f : 2f, decision == UMPIRE_DECISION.IDLE ? WrapMode.Loop : WrapMode.Once);
		}
		Clips(umpire, clips, null);
		AddRenderer(umpire, "Umpire");
		umpire.AddComponent<Umpire>();
	}

	/// <summary>
	/// A fielder: its body trigger (tall enough for the catch heights Fielder tells apart), a
	/// CharacterController, the ball in its hand and the point it runs to.
	/// </summary>
	static Fielder FielderObject(string name, Vector3 position, AnimationClip[] clips, Material kit, Transform ball, Transform swipe)
	{
		GameObject body = Obj(name, null, position);
		body.tag = "Fielder_Body";
		Box(body, new Vector3(0f, 12f, 0f), new Vector3(6f, 24f, 6f), true);
		CharacterController characterController = body.AddComponent<CharacterController>();
		characterController.center = new Vector3(0f, 3f, 0f);
		characterController.radius = 1f;
		characterController.height = 6f;
		Clips(body, clips, null);
		body.AddComponent<SkinnedMeshRenderer>().sharedMaterial = kit;
		GameObject inHand = Obj("BallInHand", body.transform, new Vector3(0.8f, 4f, 0.5f));
		AddRenderer(inHand, "Ball").enabled = false;
		Fielder fielder = body.AddComponent<Fielder>();
		fielder.animationClip = clips;
		fielder.idleAnimationSpeed = 1f;
		fielder.moveAnimationspeed = 1f;
		fielder.throwAnimationSpeed = 1f;
		fielder.walkAnimationSpeed = 1f;
		fielder.walkMovespeed = 10f;
		fielder.ballPosition = inHand.transform;
		fielder.NearPointToBall = Obj("NearPointToBall", body.transform, Vector3.zero).transform;
		fielder.Ball = ball;
		fielder.Swipe = swipe;
		return fielder;
	}

	/// <summary>
	/// The keeper, facing the bowler: its own trigger meets the ball before the gloves (tag
	/// NearPointToBall), the gloves and body zones, the side zones for a throw, and the layer-9
	/// targets behind it that its ray reads. Sides are the keeper's own: right is his local +x, the
	/// right-hander's off side. The body zone reaches 13 up, the height from which WicketKeeper calls
	/// a jump, so he takes a bouncer (about 11 up as it reaches him) rather than let it fly to the rope.
	/// The side zones lie just beside him, clear of every fielder, so a throw enters the one on its
	/// side on its way in.
	/// Returns the gloves, where BallScript holds the ball.
	/// </summary>
	static Transform KeeperObject(Material kit)
	{
		GameObject keeper = Obj("WicketKeeper", null, new Vector3(1.5f, 0f, 40f));
		keeper.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		keeper.tag = "NearPointToBall";
		SphereCollider near = keeper.AddComponent<SphereCollider>();
		near.isTrigger = true;
		near.center = new Vector3(0f, 4f, 0f);
		near.radius = 8f;
		keeper.AddComponent<SkinnedMeshRenderer>().sharedMaterial = kit;
		Zone("WK_catchPos", keeper.transform, new Vector3(0f, 3f, 2f), new Vector3(10f, 5f, 3f));
		Zone("Wk_Body", keeper.transform, new Vector3(0f, 6.5f, -0.5f), new Vector3(10f, 13f, 3f));
		Zone("WK_RightSide", keeper.transform, new Vector3(9f, 10f, 3f), new Vector3(14f, 20f, 16f));
		Zone("WK_LeftSide", keeper.transform, new Vector3(-9f, 10f, 3f), new Vector3(14f, 20f, 16f));
		RayTarget("WK_FRONT_SIDE", keeper.transform, 0f, 5f);
		RayTarget("WK_OFF_SIDE", keeper.transform, 5.25f, 5.5f);
		RayTarget("WK_LONG_OFF_SIDE", keeper.transform, 19f, 22f);
		RayTarget("WK_LEG_SIDE", keeper.transform, -5.25f, 5.5f);
		RayTarget("WK_LONG_LEG_SIDE", keeper.transform, -19f, 22f);
		GameObject gloves = Obj("BallPosition", keeper.transform, new Vector3(0f, 3f, 1.5f));
		AddRenderer(gloves, "Ball").enabled = false;

		AnimationClip[] clips = new AnimationClip[12];
		for (int i = 0; i < clips.Length; i++)
		{
			WICKET_KEEPER_STATES state = (WICKET_KEEPER_STATES)i;
			bool loop = state == WICKET_KEEPER_STATES.IDLE || state == WICKET_KEEPER_STATES.GET_READY || state == WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP;
			clips[i] = Clip(state.ToString(), state == WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP ? 0.7f : loop ? 2f : 1.4f, loop ? WrapMode.Loop : WrapMode.Once);
		}
		Clips(keeper, clips, null);
		WicketKeeper wicketKeeper = keeper.AddComponent<WicketKeeper>();
		wicketKeeper.animationClip = clips;
		wicketKeeper.idleAnimationSpeed = 1f;
		wicketKeeper.stumpingAnimationSpeed = 1f;
		wicketKeeper.catchAnimationSpeed = 1f;
		wicketKeeper.RunAnimationSpeed = 1f;
		wicketKeeper.IdlePosition = Obj("WK_IdlePosition", null, new Vector3(1.5f, 0f, 40f)).transform;
		wicketKeeper.IdlePosition.eulerAngles = new Vector3(0f, 180f, 0f);
		wicketKeeper.RightSidePosition = Obj("WK_RightSidePosition", null, new Vector3(1.5f, 0f, 40f)).transform;
		wicketKeeper.LeftSidePosition = Obj("WK_LeftSidePosition", null, new Vector3(-1.5f, 0f, 40f)).transform;
		wicketKeeper.RH_StumpingPosition = Obj("WK_RH_StumpingPosition", null, new Vector3(2f, 0f, StumpsZ + 2f)).transform;
		wicketKeeper.RH_StumpingPosition.eulerAngles = new Vector3(0f, 180f, 0f);
		wicketKeeper.LH_StumpingPosition = Obj("WK_LH_StumpingPosition", null, new Vector3(-2f, 0f, StumpsZ + 2f)).transform;
		wicketKeeper.LH_StumpingPosition.eulerAngles = new Vector3(0f, 180f, 0f);
		wicketKeeper.StumpPosition = Obj("WK_StumpPosition", null, new Vector3(0f, 0f, StumpsZ + 1.5f)).transform;
		wicketKeeper.BallPosition = gloves.transform;
		return gloves.transform;
	}

	static void Zone(string tag, Transform parent, Vector3 center, Vector3 size)
	{
		GameObject zone = Obj(tag, parent, Vector3.zero);
		zone.tag = tag;
		Box(zone, center, size, true);
	}

	/// <summary>
	/// A layer-9 panel behind the keeper for WicketKeeper's ray, centred at his local x.
	/// </summary>
	static void RayTarget(string name, Transform keeper, float x, float width)
	{
		GameObject target = Obj(name, keeper, Vector3.zero);
		target.layer = 9;
		Box(target, new Vector3(x, 15f, -6f), new Vector3(width, 50f, 1f), true);
	}

	/// <summary>
	/// The outcome banner's parts (renderers off until EffectHandler shows one) and its camera, out of
	/// the ground's way.
	/// </summary>
	static void EffectRig()
	{
		GameObject rig = Obj("EffectHandler", null, new Vector3(0f, -500f, 0f));
		EffectHandler handler = rig.AddComponent<EffectHandler>();
		handler.glowRight = EffectPart("glowRight", rig.transform);
		handler.glowLeft = EffectPart("glowLeft", rig.transform);
		handler.EffectType = EffectPart("EffectType", rig.transform);
		handler.Yellow_Patch = EffectPart("Yellow_Patch", rig.transform);
		handler.BlurEffect = EffectPart("BlurEffect", rig.transform);
		handler.effectCamera = CutCamera("EffectCamera", new Vector3(0f, -500f, -10f), Vector3.zero, null, null);
	}

	static GameObject EffectPart(string name, Transform rig)
	{
		GameObject part = Obj(name, rig, Vector3.zero);
		part.AddComponent<MeshRenderer>().enabled = false;
		return part;
	}

	/// <summary>
	/// Clips in BATSMAN_STATES order (NONE has none), each named after its state.
	/// </summary>
	static AnimationClip[] BatsmanClips()
	{
		AnimationClip[] clips = new AnimationClip[(int)BATSMAN_STATES.NONE];
		for (int i = 0; i < clips.Length; i++)
		{
			BATSMAN_STATES state = (BATSMAN_STATES)i;
			switch (state)
			{
			case BATSMAN_STATES.IDLE_TAP:
			case BATSMAN_STATES.IDLE_STAND:
			case BATSMAN_STATES.RUNNER_STAND:
				clips[i] = Clip(state.ToString(), 3f, WrapMode.Loop);
				break;
			case BATSMAN_STATES.RUN:
			case BATSMAN_STATES.CANCEL_RUN:
				clips[i] = Clip(state.ToString(), 0.8f, WrapMode.Loop);
				break;
			case BATSMAN_STATES.EXIT_GROUND:
			case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
				clips[i] = Clip(state.ToString(), 1.2f, WrapMode.Loop);
				break;
			case BATSMAN_STATES.DISSAPOINTMENT:
				clips[i] = Clip(state.ToString(), 2.5f, WrapMode.Once);
				break;
			default:
				clips[i] = Clip(state.ToString(), state < BATSMAN_STATES.HOOK_RETURN ? 1.2f : 1f, WrapMode.Once);
				break;
			}
		}
		return clips;
	}

	/// <summary>
	/// BowlerScript's clips by index: 0-6 the pace states in BOWLER_STATES order, 5-10 the spin ones
	/// (state + 5, so spin IDLE shares WALKCYCLE's slot and spin IDLE_TO_RUN_POSE FIELDER's, which is
	/// never played), 11/12 the pace/spin run-up from the left and 13/14 from the right (played on the
	/// root), 15 BOWLER_RETURN_BACK.
	/// </summary>
	static AnimationClip[] BowlerClips()
	{
		return new AnimationClip[]
		{
			Clip("IDLE", 2f, WrapMode.Loop),
			Clip("IDLE_TO_RUN_POSE", 0.6f, WrapMode.Once),
			Clip("RUNCYCLE", 0.7f, WrapMode.Loop),
			Clip("THROWBALL", 1.2f, WrapMode.Once),
			Clip("BODY_SETTLEMENT_1", 0.8f, WrapMode.Once),
			Clip("WALKCYCLE", 1f, WrapMode.Loop),
			Clip("FIELDER", 0.6f, WrapMode.Once),
			Clip("SPIN_RUNCYCLE", 0.7f, WrapMode.Loop),
			Clip("SPIN_THROWBALL", 1.1f, WrapMode.Once),
			Clip("SPIN_BODY_SETTLEMENT_1", 0.8f, WrapMode.Once),
			Clip("SPIN_WALKCYCLE", 1f, WrapMode.Loop),
			Clip("BOWLER_FAST_RUN", 3.2f, WrapMode.Once),
			Clip("BOWLER_SPIN_RUN", 2.4f, WrapMode.Once),
			Clip("BOWLER_FAST_RUN_RIGHT", 3.2f, WrapMode.Once),
			Clip("BOWLER_SPIN_RUN_RIGHT", 2.4f, WrapMode.Once),
			Clip("BOWLER_RETURN_BACK", 1f, WrapMode.Loop)
		};
	}

	/// <summary>
	/// Clips in FIELDER_STATES order, each named after its state.
	/// </summary>
	static AnimationClip[] FielderClips()
	{
		AnimationClip[] clips = new AnimationClip[(int)FIELDER_STATES.CATCH_BOWLER + 1];
		for (int i = 0; i < clips.Length; i++)
		{
			FIELDER_STATES state = (FIELDER_STATES)i;
			switch (state)
			{
			case FIELDER_STATES.IDLE:
				clips[i] = Clip(state.ToString(), 2f, WrapMode.Loop);
				break;
			case FIELDER_STATES.MOVE_TOWARDS_BALL:
			case FIELDER_STATES.WALK:
				clips[i] = Clip(state.ToString(), 0.8f, WrapMode.Loop);
				break;
			default:
				clips[i] = Clip(state.ToString(), 1.4f, WrapMode.Once);
				break;
			}
		}
		return clips;
	}

	// Plain building blocks.

	/// <summary>
	/// A new object at a position (local to the parent, without the parent's pose being undone).
	/// </summary>
	static GameObject Obj(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		go.transform.localPosition = position;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// A renderer with its own material showing a blank texture of the given name.
	/// </summary>
	static Renderer AddRenderer(GameObject go, string texture)
	{
		Renderer renderer = go.AddComponent<MeshRenderer>();
		Material material = Mat(texture);
		material.mainTexture = new Texture2D(1, 1) { name = texture };
		renderer.sharedMaterial = material;
		return renderer;
	}

	static Material Mat(string name)
	{
		return new Material { name = name };
	}

	static AnimationClip Clip(string name, float length, WrapMode wrapMode)
	{
		return new AnimationClip { name = name, length = length, wrapMode = wrapMode };
	}

	/// <summary>
	/// An Animation holding the clips under their names; it plays nothing by itself.
	/// </summary>
	static Animation Clips(GameObject go, AnimationClip[] clips, AnimationClip defaultClip)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.playAutomatically = false;
		foreach (AnimationClip clip in clips)
		{
			animation.AddClip(clip, clip.name);
		}
		animation.clip = defaultClip;
		return animation;
	}

	static Camera CutCamera(string name, Vector3 position, Vector3 angles, AnimationClip[] clips, AnimationClip defaultClip)
	{
		GameObject go = Obj(name, null, position);
		go.transform.eulerAngles = angles;
		Camera camera = go.AddComponent<Camera>();
		camera.enabled = false;
		if (clips != null)
		{
			Clips(go, clips, defaultClip);
		}
		return camera;
	}
}
