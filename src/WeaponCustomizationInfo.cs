/*
 * For each weapon, keeps its customization options grouped by part type: body, barrel, muzzle,
 * sight and colour. Each option records its enum type, its value, its coin and diamond costs, and
 * its names.
 */
using System.Collections.Generic;
using System;

public class SingleCustomizationInfo
{
	/// <summary>
	/// The enum type the customization value belongs to, such as typeof(WeaponBodyID).
	/// </summary>
	public Type customizationTypeEnum;
	public object customization;
	public int costCoins;
	public int costDiamonds;
	public string[] name;
	
	public SingleCustomizationInfo(Type customizationTypeEnum, object customization, int costCoins, int costDiamonds, string[] name)
	{
		this.customizationTypeEnum = customizationTypeEnum;
		this.customization = customization;
		this.costCoins = costCoins;
		this.costDiamonds = costDiamonds;
		this.name = name;
	}
}

public class WeaponCustomizationList
{
	public CustomizationType customizationType;
	public Type customizationTypeEnum;
	public List<SingleCustomizationInfo> customizations = new List<SingleCustomizationInfo>();
	
	public WeaponCustomizationList(CustomizationType customizationType, Type enumType)
	{
		this.customizationType = customizationType;
		this.customizationTypeEnum = enumType;
	}
}

public class WeaponCustomizationInfo
{
	private List<WeaponCustomizationList> customizations;
	private WeaponID _weaponID;
	
	public WeaponCustomizationInfo(WeaponID weaponID)
	{
		this.weaponID = weaponID;
		customizations = new List<WeaponCustomizationList>();
		
		// One list per type is created up front, and AddCustomization finds them by type.
		customizations.Add(new WeaponCustomizationList(CustomizationType.BODY, typeof(WeaponBodyID)));
		customizations.Add(new WeaponCustomizationList(CustomizationType.BARREL, typeof(WeaponBarrelID)));
		customizations.Add(new WeaponCustomizationList(CustomizationType.MUZZLE, typeof(WeaponMuzzleID)));
		customizations.Add(new WeaponCustomizationList(CustomizationType.SIGHT, typeof(WeaponSightID)));
		customizations.Add(new WeaponCustomizationList(CustomizationType.COLOR, typeof(WeaponColorID)));
	}
	
	public WeaponID weaponID {
		get { return _weaponID; } private set { _weaponID = value; }
	}
	
	public void AddCustomization( CustomizationType customizationType, Type enumType, object customization, int costCoins, int costDiamonds, string[] name)
	{
		// A type without a list makes Find return null, and the call then throws
		// NullReferenceException.
		customizations.Find(list => list.customizationType == customizationType).customizations.Add(
			new SingleCustomizationInfo(enumType, customization, costCoins, costDiamonds, name));
	}
}
