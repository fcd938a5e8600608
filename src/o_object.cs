/*
 * Groups the references an obstacle bubble works with; with no constructor of its own, every field
 * starts null until set.
 */
using System.Collections.Generic;

using UnityEngine;

using game.data.models;
using game.view;

using game.controls;
public class o_object
	{
		public BubbleModel model;
		public ObstacleBubbleFactory factory;
		public EffectLayer layer;
		public EffectLayer fixLayer;
		public List<BaseBubble> bucket;
		public BubbleContainer container;
		public IBounceArea bounceArea;
		public IStageObserver stage;
		public BaseBubble bubble;
		
	}
