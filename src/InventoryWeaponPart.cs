/*
 * Icon component for one inventory entry: count text, part sprite, button, and a set-only
 * weaponPartID property backed by the private _weaponPartID field.
 */
using UnityEngine;

/// <summary>
/// Init only color and sprite safe guard script, script for prefab of inventory icon button
/// </summary>
public class InventoryWeaponPart : MonoBehaviour
{
	public SpriteText partCountText;
	public tk2dSprite partSprite;
	public tk2dButton partButton;

	private WeaponPartID _weaponPartID;
	
	// Property
    public WeaponPartID weaponPartID {
        get {
            return _weaponPartID;
        }

        set {
            _weaponPartID = value;
            WeaponPartInfo info = GameModel.instance.weaponModel.allWeaponPartInfo[_weaponPartID];
            partSprite.SetSprite(info.spriteName);
            partCountText.Text = info.count.ToString();
        }
    }
}
