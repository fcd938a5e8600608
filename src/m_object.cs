/*
 * Bundles the references a magic bubble works with: the bubble itself, its factory, the bucket
 * list, the two effect layers, the container, the bounce area and the stage observer. The
 * constructor fills every one of these except model, which stays null until it is set from
 * outside.
 */
using System.Collections.Generic;

using UnityEngine;

using game.data.models;
using game.controls;
// -------------- 마법볼 폭탄용 ---------------- //
public class m_object
	{
		public BubbleModel model;
		public MagicBubbleFactory factory;
		public game.view.EffectLayer layer;
		public game.view.EffectLayer fixLayer;
		public List<BaseBubble> bucket;
		public IBubbleContainer container;
		public game.view.IBounceArea bounceArea;
		public game.view.IStageObserver stage;
		public BaseBubble bubble;

	public m_object(BaseBubble __bubble, MagicBubbleFactory __factory, List<BaseBubble> _bucket, 
	                game.view.EffectLayer _upLayerSp, game.view.EffectLayer _fixLayer, IBubbleContainer _container,
	                game.view.IBounceArea _bounceArea,  game.view.IStageObserver _stage)
	{
		this.factory = __factory;
		this.bubble = __bubble;
		this.bucket = _bucket; 
		this.layer = _upLayerSp;
		this.fixLayer = _fixLayer;
		this.container=_container;
		this.bounceArea=_bounceArea;
		this.stage = _stage; 
	}
}
