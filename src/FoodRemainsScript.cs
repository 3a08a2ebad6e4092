using UnityEngine;

public class FoodRemainsScript : MonoBehaviour {

	/// <summary>
	/// Swaps the remains' sprite for the given type name; subclasses may override it.
	/// </summary>
	public virtual void changeSprite(string spriteType)
	{
		GetComponentInChildren<tk2dSprite>().SetSprite(spriteType);
	}
}
