/*
 * Weapon-part chest pickup. SetContents records which part it holds, shows the matching
 * chest-inside sprite, and puts the part's sprite on the item prefab. Start caches the transform.
 */
using UnityEngine;

public class StageDropItemWeaponPartScript : StageDropItemScript
{
	public tk2dSprite 	bottomImage;
	public GameObject	weaponPartItemPrefab;
	
	protected Transform	theTransform;
	
	protected WeaponPartID	weaponPartToSpawn;
	
    //---------------------------------------------------------------------------------------------------
    public delegate void SpawnItemDelegate(GameObject original, GameObject spawned);
    public SpawnItemDelegate	spawnItemDelegate;
	
	static StageDropItemWeaponPartScript() {}
		
    //---------------------------------------------------------------------------------------------------
	protected override void Start()
	{
		base.Start();
		
		theTransform = transform;
	}
		
    //---------------------------------------------------------------------------------------------------
	public void SetContents(WeaponPartID weaponPartID)
	{	
		weaponPartToSpawn = weaponPartID;
		
		// The chest-inside sprite name is "ChestInside" followed by the part id's name.
		bottomImage.SetSprite("ChestInside" + weaponPartToSpawn);
		weaponPartItemPrefab.GetComponent<tk2dSprite>().SetSprite(GameModel.instance.weaponModel.allWeaponPartInfo[weaponPartToSpawn].spriteName);
	}
	
    //---------------------------------------------------------------------------------------------------
	/// <summary>
	/// The chest opens into the part's item where it lay, which gives the part when it is opened.
	/// </summary>
	protected override void CollectItem()
	{
		GameObject spawned = (GameObject)Instantiate(weaponPartItemPrefab);
		spawned.transform.position = theTransform.position;
		spawned.GetComponent<WeaponPartItemScript>().weaponPartID = weaponPartToSpawn;
		if (spawnItemDelegate != null)
			spawnItemDelegate(gameObject, spawned);
		base.CollectItem();
	}
}
