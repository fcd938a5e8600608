/*
 * Checks the bear's preview bubble, its cover and its win and lose animations through the cannon's
 * bear. Positions are passed to Stage.at in screen pixels, and the preview spot is 564.6, 576.3,
 * while transforms hold world units at 0.01 per pixel with y flipped.
 */
using UnityEngine;
using Xunit;
using game.define;
using game.view;
using game.view.objects;

public class BearTests
{
	[Fact]
	public void inMainThePreviewMovesOutAndBack()
	{
		BaseBear bear = Stage.start()._cannon.getBear();
		bear.setBubbleType("2");
		GameObject preview = Stage.at("bubble_2", 564.6f, 576.3f)[0];
		float left = preview.transform.position.x;
		for(int i = 0; i < 30; i++)
		{
			PlayerLoop.runFrame(Stage.FRAME);
			left = System.Math.Min(left, preview.transform.position.x);
		}
		// 4.746 world units is 474.6 pixels at SCALE_X 0.01, so the preview swings 90 pixels left
		// of 564.6 before it comes back, and a single bubble_2 is then found back in place.
		Assert.Equal(4.746f, left, 3);
		Assert.Single(Stage.at("bubble_2", 564.6f, 576.3f));
	}

	[Fact]
	public void outsideMainTheFirstPreviewHides()
	{
		BaseBear bear = Stage.start()._cannon.getBear();
		// State 0 is not GAME_STATE.MAIN, so there is no swing; a repeated type is expected to
		// stay hidden, while a new type shows and takes the old one's place.
		GameStage._state = 0;
		bear.hideBubble();
		bear.setBubbleType("2");
		bear.showBubble();
		bear.setBubbleType("2");
		Assert.Empty(Stage.at("bubble_2", 564.6f, 576.3f));

		bear.setBubbleType("3");
		bear.showBubble();
		Assert.Single(Stage.at("bubble_3", 564.6f, 576.3f));
		Assert.Empty(Stage.at("bubble_2", 564.6f, 576.3f));
	}

	[Fact]
	public void theCoverLiesOnEachPreviewUntilRemoved()
	{
		BaseBear bear = Stage.start()._cannon.getBear();
		bear.setCover("dung");
		bear.setBubbleType2("3");
		bear.setCover("dung");
		GameObject cover = Stage.at("sm_dung_skin", 564.6f, 576.3f)[0];
		Assert.Single(Object.FindObjectsOfType<SmoothMoves.BoneAnimation>());
		// setSprIdx puts index n at z = -n, so z -2 is draw index 2; the second setCover still
		// leaves a single active BoneAnimation.
		Assert.Equal(-2f, cover.transform.position.z);

		bear.setCover(null);
		Assert.Empty(Object.FindObjectsOfType<SmoothMoves.BoneAnimation>());
	}

	[Fact]
	public void thePreviewHidesAndShowsAndHidesWithFewerThanTwoShotsLeft()
	{
		BubbleCannon cannon = Stage.start()._cannon;
		BaseBear bear = cannon.getBear();
		bear.setBubbleType2("3");
		bear.hideBubble();
		Assert.Empty(Stage.at("bubble_3", 564.6f, 576.3f));
		bear.showBubble();
		bear.setBubbleType2("3");
		Assert.Single(Stage.at("bubble_3", 564.6f, 576.3f));

		// With fewer than two shots left, showBear is expected to hide the preview and set
		// BubbleCannon.SWITCH_LOCK, a flag apart from GAME_STATE.SWITCH_LOCK.
		BubbleCannon.REMAIN_BUBBLES = 1;
		cannon.showBear(true);
		Assert.Empty(Stage.at("bubble_3", 564.6f, 576.3f));
		Assert.True(BubbleCannon.SWITCH_LOCK);
	}

	[Fact]
	public void theBearWinsAndLoses()
	{
		BaseBear bear = Stage.start()._cannon.getBear();
		bear.playWin();
		Assert.True(Stage.at("stage_ani", 530.6f, 488.3f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("bearwin"));
		// Winning takes the hand away from 556.6, 553.3, while the body plays bearwin higher up,
		// at 488.3.
		Assert.Empty(Stage.at("stage_ani", 556.6f, 553.3f));

		bear.playWin2();
		Assert.True(Stage.at("stage_ani", 375f, 445f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("bearclear"));

		bear.playLose();
		Assert.True(Stage.at("stage_ani", 400f, 449f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("beargameover"));
	}
}
