// The player's batting (J14, J16, J18) and the fielding of his shots (J15).
using System.Linq;
using UnityEngine;
using Xunit;

public class BattingTests : Play
{
	[Fact]
	public void SwipePlaysAShotInItsDirectionWithItsTimingAndTakeRunScores()
	{
		ToFirstBallBatting(2);
		Face(new Vector2(480, 300), new Vector2(480, 500));
		Until(() => BallScript.SharedInstance.isHitToBat, 1f);
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, BatsmanScript.SharedInstance.currentState);
		Engine.Frame();
		Assert.True(BallScript.SharedInstance.rigidbody.velocity.z < 0);
		string timing = BallScript.SharedInstance.shotAccuracyLabel;
		Assert.True(ShowsText(timing));
		Tap("BTN_TAKE_RUN_NORMAL");
		Until(() => BatsmanScript.SharedInstance.RunningRuns == 1, 4f);
		Assert.Equal(1, BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns);
		Assert.True(InGamecontroller.SharedInstance.CurrentMatchRuns >= 1);

		Until(() => MatchState == INGAME_STATES.SHOW_PITCH, 60f);
		Face(new Vector2(480, 300), new Vector2(300, 420));
		Until(() => BallScript.SharedInstance.isHitToBat, 1f);
		Engine.Frame();
		Assert.True(BallScript.SharedInstance.rigidbody.velocity.x < 0);
	}
}
