// The prefabs the "InGame" level loads or instantiates: a stadium per ground, the three toss figures and the
// batsman's stumps. Each is taken out of the scene (Engine.MakePrefab) before its parts are added, so none wakes.
using UnityEngine;

public static partial class InGameLevel
{
	/// <summary>
	/// Half the side of the square boundary, measured from the middle of the pitch.
	/// </summary>
	const float Boundary = 200f;
	/// <summary>
	/// Distance of the stands from the middle, beyond the cheer girls and the stadium cameras. They are
	/// solid and tagged Ground: a six comes down in them, and BallScript decides it once grounded.
	/// </summary>
	const float StandsDistance = Boundary + 40f;
	/// <summary>
	/// Fielders placed by each layout: all but the bowler and the keeper.
	/// </summary>
	const int FieldingSpots = 9;

	/// <summary>
	/// The ground (tag Stadium): the turf, the boundary and the stands behind it, the dead zone round
	/// the batsman, the wide zones, the fire ball's aim, the twenty fielding layouts, the stadium cameras
	/// and the cheer girls.
	/// </summary>
	static GameObject Stadium(string ground)
	{
		GameObject stadium = Engine.MakePrefab(new GameObject(ground));
		stadium.tag = "Stadium";
		Transform root = stadium.transform;

		GameObject turf = Obj("Ground", root, Vector3.zero);
		turf.tag = "Ground";
		Box(turf, new Vector3(0f, -1f, 0f), new Vector3(4000f, 2f, 4000f), false);

		Vector3[] ropes = { new Vector3(0f, 0f, Boundary + 5f), new Vector3(0f, 0f, -Boundary - 5f), new Vector3(Boundary + 5f, 0f, 0f), new Vector3(-Boundary - 5f, 0f, 0f) };
		foreach (Vector3 rope in ropes)
		{
			GameObject boundary = Obj("Boundary", root, rope);
			boundary.tag = "StadiumBoundary";
			bool across = rope.x == 0f;
			Box(boundary, new Vector3(0f, 300f, 0f), new Vector3(across ? 2f * Boundary + 20f : 10f, 600f, across ? 10f : 2f * Boundary + 20f), true);
			GameObject stand = Obj("Stand", root, rope * (StandsDistance / (Boundary + 5f)));
			stand.tag = "Ground";
			Box(stand, new Vector3(0f, 100f, 0f), new Vector3(across ? 2f * StandsDistance + 10f : 10f, 200f, across ? 10f : 2f * StandsDistance + 10f), false);
		}

		GameObject deadZone = Obj("Fielder_DeadZone", root, Vector3.zero);
		deadZone.tag = "Fielder_DeadZone";
		Box(deadZone, new Vector3(0f, 20f, 30f), new Vector3(30f, 40f, 40f), true);

		foreach (float x in new float[] { 8f, -8f })
		{
			GameObject wide = Obj("Wide", root, Vector3.zero);
			wide.tag = "Wide";
			Box(wide, new Vector3(x, 5f, StumpsZ + 1.5f), new Vector3(12f, 10f, 10f), true);
		}

		Obj("FireBallHitPoint", root, new Vector3(0f, 1.2f, StumpsZ));

		for (int layout = 0; layout < 20; layout++)
		{
			Transform fielding = Obj("Fielding - Type" + (layout + 1), root, Vector3.zero).transform;
			for (int spot = 0; spot < FieldingSpots; spot++)
			{
				Obj("Position " + (spot + 1), fielding, FieldingSpot(layout, spot));
			}
		}

		for (int i = 0; i < 6; i++)
		{
			float angle = i * 60f * Mathf.Deg2Rad;
			Obj("StadiumCamera " + (i + 1), root, new Vector3(Mathf.Sin(angle) * 230f, 40f, Mathf.Cos(angle) * 230f)).tag = "StadiumCamera";
		}

		AnimationClip dance = Clip("CheerGirlsDance", 1.5f, WrapMode.Loop);
		for (int i = 0; i < 4; i++)
		{
			GameObject girl = Obj("CheerGirl " + (i + 1), root, new Vector3(-24f + 16f * i, 0f, Boundary + 15f));
			girl.tag = "CheerGirls";
			Clips(girl, new AnimationClip[] { dance }, dance);
		}
		return stadium;
	}

	/// <summary>
	/// Spot of layout 0-19 as InGamecontroller names them (each ten: Normal 1-3 round the ring, Open
	/// 1-4 mostly close in, Defend 1-3 on the rope). Layouts 0-9 are for left-handers and mirror
	/// 10-19. Angles run round the batsman's stumps from straight down the pitch (0) to his off side.
	/// </summary>
	static Vector3 FieldingSpot(int layout, int spot)
	{
		int kind = layout % 10;
		float angle = (-132f + spot * 35f + (kind % 3) * 5f) * Mathf.Deg2Rad;
		float radius;
		if (kind < 3)
		{
			radius = spot % 2 == 0 ? 65f : 140f;
		}
		else if (kind < 7)
		{
			radius = spot % 3 == 0 ? 135f : 45f + 5f * (kind - 3);
		}
		else
		{
			radius = 150f + 5f * (kind - 7);
		}
		float side = layout < 10 ? -1f : 1f;
		return new Vector3(side * Mathf.Sin(angle) * radius, 0f, StumpsZ - Mathf.Cos(angle) * radius);
	}

	/// <summary>
	/// A toss figure whose Animation plays its one clip by itself; the umpire's ends the toss.
	/// </summary>
	static GameObject TossFigure(string name, Vector3 position, WrapMode wrapMode)
	{
		GameObject figure = Engine.MakePrefab(new GameObject(name));
		figure.transform.position = position;
		AnimationClip clip = Clip(name, 3f, wrapMode);
		Animation animation = Clips(figure, new AnimationClip[] { clip }, clip);
		animation.playAutomatically = true;
		return figure;
	}

	/// <summary>
	/// The stumps at the batsman's end: a solid child tagged Stumps and one clip per
	/// STUMPS_ANIMATION, named after it.
	/// </summary>
	static GameObject StumpsPrefab()
	{
		GameObject stumps = Engine.MakePrefab(new GameObject("Stumps_Batsman"));
		stumps.transform.position = new Vector3(0f, 0f, StumpsZ);
		GameObject wicket = Obj("Wicket", stumps.transform, Vector3.zero);
		wicket.tag = "Stumps";
		Box(wicket, new Vector3(0f, 1.2f, 0f), new Vector3(0.9f, 2.4f, 3f), false);
		AnimationClip[] clips = new AnimationClip[(int)STUMPS_ANIMATION.STUMPING_RIGHT_3 + 1];
		for (int i = 0; i < clips.Length; i++)
		{
			clips[i] = Clip(((STUMPS_ANIMATION)i).ToString(), 1.2f, WrapMode.Once);
		}
		Clips(stumps, clips, null);
		stumps.AddComponent<Stumps>();
		return stumps;
	}
}
