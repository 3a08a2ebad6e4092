/*
 * A Russia stage sprite with no behavior beyond StageObjectLWFSprite.
 */
using UnityEngine;

public class RussiaObjectLWFSprite : StageObjectLWFSprite {
	
}
