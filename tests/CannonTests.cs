using UnityEngine;
using Xunit;
using game.controls;
using game.define;
using game.view;
using game.view.objects;

public class CannonTests
{
	[Fact]
	public void initShowsTheCountTheCurrentBubbleAndTheBearsPreview()
	{
		Stage.clear();
		GameStage._state = GAME_STATE.MAIN;
		BubbleCannon cannon = new BubbleCannon();
		cannon.init(null, null, 30, 0, null);
		cannon.getNormalBubble(0);

		Assert.Equal("30", Stage.label("bubble_count"));
		Assert.Contains(BubbleCannon.CURRENT_BUBBLE.spr, Stage.at("bubble_" + BubbleCannon.CURRENT_BUBBLE.type, 316f, 538f));
		Assert.Single(Stage.at("bubble_" + cannon.getCurrentBubbles()[0].type, 564.6f, 576.3f));
	}

	[Fact]
	public void aSpaceKeyInAFrameSwapsTheCurrentAndTheNextBubble()
	{
		GameStage stage = Stage.start();
		BaseBubble current = BubbleCannon.CURRENT_BUBBLE;
		BaseBubble next = stage._cannon.getCurrentBubbles()[0];

		Stage.run(1f, KeyCode.Space);

		Assert.Same(next, BubbleCannon.CURRENT_BUBBLE);
		Assert.Same(current, stage._cannon.getCurrentBubbles()[0]);
		Assert.Contains(next.spr, Stage.at(next.spr.name, 316f, 538f));
		Assert.Single(Stage.at("bubble_" + current.type, 564.6f, 576.3f));
	}
}
