using UnityEngine;
using Xunit;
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
}
