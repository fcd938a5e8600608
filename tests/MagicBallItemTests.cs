/*
 * Checks that a magic ball item given an S1 model takes the scene's bomb object as its clip and is
 * unlocked, then locks once its model is null.
 */
using UnityEngine;
using Xunit;
using game.data.models;
using game.view.objects;

public class MagicBallItemTests
{
	[Fact]
	public void theSlotFindsItsTypesObjectAndLocksWithoutAModel()
	{
		Stage.clear();
		// Created before setModel, which the test expects to pick up this exact object.
		GameObject bomb = new GameObject("mb_ingame_bomb");
		MagicBallItem item = new MagicBallItem(null);
		ItemModel model = new ItemModel();
		model.bubble_type = "S1";
		item.setModel(model);
		Assert.Same(bomb, item._clip);
		Assert.False(item.bLock());

		item.setModel(null);
		Assert.True(item.bLock());
	}
}
