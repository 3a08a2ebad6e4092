using UnityEngine;

public class FoodRemainsScript : MonoBehaviour {

	/// <summary>
	/// Does nothing in this class. Subclasses override it to swap the sprite for the given type
	/// name.
	/// </summary>
	public virtual void changeSprite(string spriteType) {}
}
