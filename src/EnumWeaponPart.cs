/*
 * Tag component holding one WeaponPartID; the field is public, so the inspector or code can set
 * it.
 */
using UnityEngine;

/// <summary>
/// Either Manually Appended OR Instantiated the Prefab: 
/// EnumWeaponPart
/// Describes the Weapon Part Category in which when clicked by the user,
/// will display the corresponding weapon menu of that category
/// </summary>
public class EnumWeaponPart : MonoBehaviour
{
    public WeaponPartID weaponPartID;
}
