/*
 * Empty type with only a default constructor and no state.
 */
namespace game.view.objects 
{
	using UnityEngine;
	using game.data.models;
    
	public class BaseBubbleSkin
    {   
        public BaseBubbleSkin()
        {
        }

    }
}
