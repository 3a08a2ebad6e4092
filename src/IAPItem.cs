/// <summary>
/// Items sold in the store, in the order of ServerVars.IAPAmount.
/// </summary>
public enum IAPItem
{
	Diamonds8,
	NonRewindItem2,
	K200,
	K500,
	K2000,
	K5000,
	K12000,
	HDWEAPONS,
	FREEWEAPONX5,
	NOADS,
	NORADS,
	CUSTOMHERO,
	REMOVETR,
	DIAMOND10,
	DIAMOND25,
	DIAMOND54,
	DIAMOND119,
	DIAMOND299
}
