/*
 * Holds one magic-ball slot. setModel takes an item model; when one is present, its bubble_type
 * code is mapped to an in-game object name and that object is looked up in the scene, while a null
 * model locks the slot instead. The lock flag is read through bLock, and disable and useable only
 * check the flags.
 */
namespace game.view.objects 
{
	using UnityEngine;
	using game.data.models;
	using game.controls;
	using game.view;
    
	public class MagicBallItem
    {   
        public static int WIDTH = 65;
        public static int HEIGHT = 88;
        public string type;
        
        private ItemModel _model;
        public GameObject _clip;
		
		private bool _used;
		
		private bool _isLock;
		public string fileName;
		IStageObserver gamestage;


        public MagicBallItem(IStageObserver _stage )
        {
			gamestage = _stage;
        }
		
		/// <summary>
		/// Resets _used on every new model, whether or not the model is null.
		/// </summary>
		public void setModel(ItemModel __model)
		{
			this._model = __model;
			this._used = false;
			if(this._model == null)
			{
				this.deactivate();
			}else
			{
				this.activate();
				
			}
			
		}
		
		
		
		/// <summary>
		/// Needs a non-null model; a code outside the listed cases leaves fileName unchanged before
		/// the lookup.
		/// </summary>
		public void activate()
		{
			this.type = _model.bubble_type;
			t_util.D_LOG("type="+type);
			switch(this.type)
			{
				case "S1":
				this.fileName = "mb_ingame_bomb";
				break;
				case "S2":
				this.fileName = "mb_ingame_dart_r";
				break;
				case "S3":
				this.fileName = "mb_ingame_dart_l";
				break;
				case "S4":
				this.fileName = "mb_ingame_rainbow";
				break;
				case "S5":
				this.fileName = "mb_ingame_pill";
				break;
				case "S6":
				this.fileName = "mb_ingame_telescope";
				break;
				case "S7":
				this.fileName = "mb_ingame_lightning";
				break;
				case "S8":
				this.fileName = "mb_ingame_dart";
				break;
				case "S10":
				this.fileName = "mb_ingame_thunder";
				break;
				case "S9":
				this.fileName = "mb_ingame_fire";
				break;
				case "S11":
				this.fileName = "mb_ingame_log";
				break;
				case "S14":
				this.fileName = "mb_ingame_net";
				break;
			}
			this._clip = GameObject.Find(fileName);
			
		}
		
		/// <summary>
		/// Locks the slot; nothing in this class unlocks it.
		/// </summary>
		public void deactivate()
		{
			this._isLock = true;
		}
		
		public bool bLock()
		{
			return this._isLock;
		}
		
		public void Lock()
		{
			this._isLock = true;
			
		}
		
		public void disable()
		{
			if(this._isLock) return;

		}
		
		public void useable()
		{
			if(this._used) return;
			if(this._isLock) return;
		}
        
    }
}
