/*
 * A collectable weapon-part box with a two-press flow. The first press swaps the closed lid for
 * the open one, plays a sound and emits particles. The second adds the part to the weapon model,
 * plays another sound, moves the box up and destroys it. boxState tracks the step, and presses
 * after that do nothing.
 */
using UnityEngine;

public class WeaponPartItemScript : MonoBehaviour 
{
    protected const int BOX_INIT = -1;
    protected const int BOX_CLOSED = 0;
    protected const int BOX_OPENED = 1;
    protected const int BOX_DONE = 2;

	public WeaponPartID weaponPartID;
    public tk2dSprite icon;
    public tk2dSprite iconBG;
	public tk2dSprite itemTopOpen; // To be used for the animation
	public tk2dSprite itemTopClosed; // To be used for the animation
	public tk2dSprite itemBottom;
	public ParticleEmitter emitPS;
	protected static float FLY_TIME = 0f;
	
	public AudioClip openSound;
	public AudioClip collectSound;
	
	/// <summary>
	/// Holds one of the BOX_ constants and advances CLOSED, then OPENED, then DONE.
	/// </summary>
	protected int boxState = BOX_INIT;
    protected bool initialized = false;
	
	virtual public void Start()
	{
        icon.SetSprite(GameModel.instance.weaponModel.allWeaponPartInfo[weaponPartID].spriteName);
        itemTopClosed.gameObject.SetActive(true);
        itemTopOpen.gameObject.SetActive(false);
        boxState = BOX_CLOSED;
        // Start is public and virtual, so this flag keeps a repeat call from adding the click
        // handler twice.
        if (!initialized)
            GetComponent<tk2dButton>().OnClick += WeaponPartClickedHandler;
        initialized = true;
    }

	/// <summary>
	/// Public, with the tk2dButton callback signature.
	/// The first press opens the box; the second adds its part, which flies off with the box.
	/// </summary>
	public void WeaponPartClickedHandler(tk2dButton iButton)
	{
        if (boxState == BOX_CLOSED)
        {
            boxState = BOX_OPENED;
            itemTopClosed.gameObject.SetActive(false);
            itemTopOpen.gameObject.SetActive(true);
            SoundManager.PlaySound(openSound, gameObject, false);
            emitPS.Emit();
        }
        else if (boxState == BOX_OPENED)
        {
            // DONE is set before the part is added, so any further press does nothing.
            boxState = BOX_DONE;
            GameModel.instance.weaponModel.IncrementWeaponPart(weaponPartID);
            SoundManager.PlaySound(collectSound, gameObject, false);
            iTween.MoveBy(gameObject, iTween.Hash("y", 1f, "time", FLY_TIME));
            // The destroy is delayed by the same FLY_TIME as the move, so the box is removed when
            // its flight ends.
            Destroy(gameObject, FLY_TIME);
        }
    }

    public void setColor(Color iColor)
    {
        // All five box sprites take the same colour.
        foreach (tk2dSprite sprite in new tk2dSprite[] { icon, iconBG, itemTopOpen, itemTopClosed, itemBottom })
            sprite.color = iColor;
    }
}
