/*
 * Checks a honey pot's hit effect and its floating score label, and that a jar and its effect move
 * together, using the pots that GameStage.Start places.
 */
using UnityEngine;
using Xunit;
using game.view.objects;

public class HoneyPotTests
{
	[Fact]
	public void aHitPlaysTheEffectAndFloatsOneScoreLabel()
	{
		BaseHoneyPot pot = Stage.start()._pots[0];
		pot.setscore(250);
		pot.playEffect(250);
		pot.playEffect(250);

		Assert.True(Stage.at("stage_ani", 52f, 582f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("jarhoneypot03"));
		GameObject score = Assert.Single(Stage.at("score_y_250", 140f, 585f));

		// After one second the effect is gone and the label sits at y -5.4, which is 540 pixels,
		// 45 above where it started, and is no longer found; the pot's score is back to 0.
		Stage.run(1f);
		Assert.Empty(Stage.at("stage_ani", 52f, 582f));
		Assert.Equal(-5.4f, score.transform.position.y, 3);
		Assert.Null(GameObject.Find("score_y_250"));
		Assert.Equal(0, pot.getscore());
	}

	[Fact]
	public void theJarAndItsEffectMoveTogether()
	{
		BaseHoneyPot pot = Stage.start()._pots[1];
		pot.setHPosition(100f, 200f);
		pot.setHPosition2(10f);
		Assert.Single(Stage.at("jar_02_bg", 110f, 200f));
		Assert.Single(Stage.at("stage_ani", 96f, 160f));

		pot.playEffect(500);
		Assert.Single(Stage.at("score_b_500", 183f, 165f));
	}
}
