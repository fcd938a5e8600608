namespace game.view.objects 
{
	using UnityEngine;
	using game.data.models;
	using DataModels = game.data.models;
	using Tools = game.data.models.Tools;
    
	/// <summary>
	/// Type with no members; it holds no state.
	/// </summary>
	public class BaseBubbleSkin
    {   
        public BaseBubbleSkin()
        {
        }

    }
}
