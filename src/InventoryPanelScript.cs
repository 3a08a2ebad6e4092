/*
 * Inventory popup built on PanelScript. It shows a set of weapon part icons with counts and a
 * highlighter over the picked one. A bottom strip shows that part's sprite, name and owned count,
 * and buy and sell buttons carry their price texts. The icons are InventoryWeaponPart objects kept
 * in a private array and set up by InitInventoryPanelScript from inventoryWeaponPartGO, and the
 * picked part is held in currentSelectedWeaponPartID. Highlight takes a WeaponPartID from whoever
 * opened the panel, and WeaponPartCountChangedHandler takes a part ID with its new count.
 */
using UnityEngine;

/// <summary>
/// Handle inventory item parts sprites, text and pressed highlighter and show/hide buy or sell button accordingly
/// </summary>
public class InventoryPanelScript : PanelScript
{
    /// <summary>
    /// panel title
    /// </summary>
    public SpriteText titleText;
    
    /// <summary>
    /// close button reference UIButton
    /// </summary>
    public tk2dButton closeButton;
    /// <summary>
    /// darkScreenButton is a second tk2dButton beside closeButton, for the dark backdrop.
    /// </summary>
    public tk2dButton darkScreenButton;

    /// <summary>
    /// pressed highlighter for the inventory weapon part iconn
    /// </summary>
    public tk2dSprite highlighterSprite;
    
    /// <summary>
    /// References to gameobject (prefabs) that holds the 
    /// </summary>
    public GameObject inventoryWeaponPartGO;
    
    /// <summary>
    /// bottom portion of the inventory panel that handles reading from a weapon
    /// part class to display the information to the user
    /// </summary>
    public tk2dSprite currentPartSprite;
    public SpriteText currentPartNameText;
    public SpriteText currentPartOwnCountText;

    /// <summary>
    /// special bottom right button UIButton which will charge diamond to the player
    /// for the selected weapon
    /// </summary>
    public tk2dButton buyButton;
    /// <summary>
    /// The buy side carries a diamond price text and the sell side below a coin price text.
    /// </summary>
    public SpriteText buyDiamondPriceText;
    public SpriteText buyLabel;

    /// <summary>
    /// special bottom left button UIButton which will give coins to the player
    /// for the selected weapon
    /// </summary>
    public tk2dButton sellButton;
    public SpriteText sellCoinPriceText;
    public SpriteText sellLabel;
    
    /// <summary>
    /// Inventory part object container
    /// </summary>
    private InventoryWeaponPart[] inventoryWeaponPart;
    /// <summary>
    /// Part last picked; the buy and sell handlers receive only the pressed button, so this field
    /// is how they can know which part to act on.
    /// </summary>
    private WeaponPartID currentSelectedWeaponPartID;
    
    /// <summary>
    /// spawn the prefabs!
    /// </summary>
    public void InitInventoryPanelScript()
    {
        WeaponPartID[] allWeaponPartIDs = GameModel.instance.allWeaponPartIDs;
        inventoryWeaponPart = new InventoryWeaponPart[allWeaponPartIDs.Length];
        for (int i = 0; i < allWeaponPartIDs.Length; i++)
        {
            GameObject partGO = (GameObject)Instantiate(inventoryWeaponPartGO);
            partGO.name = allWeaponPartIDs[i].ToString();
            partGO.SetActive(GameModel.instance.weaponModel.IsWeaponPartInPlay(allWeaponPartIDs[i]));
            partGO.transform.parent = transform;
            partGO.transform.localPosition = new Vector3(i % 3 * 1.2f - 1.2f, 1f - i / 3 * 1.2f, 0f);
            inventoryWeaponPart[i] = partGO.GetComponent<InventoryWeaponPart>();
            inventoryWeaponPart[i].weaponPartID = allWeaponPartIDs[i];
            inventoryWeaponPart[i].partButton.OnClick += PartButtonHandler;
        }
	}

	/// <summary>
	/// Init
	/// </summary>
	private void Start()
    {
        closeButton.OnClick += CloseButtonHandler;
        darkScreenButton.OnClick += CloseButtonHandler;
        buyButton.OnClick += BuyButtonHandler;
        sellButton.OnClick += SellButtonHandler;
        WeaponPartInfo.weaponPartCountChangedDelegate += WeaponPartCountChangedHandler;
        GameModel.changedLanguageDelegate += UpdateLanguage;
        UpdateLanguage(GameModel.language);
    }

    /// <summary>
    /// call on an identifier of a weapon part which will be from the parent call of when this panel was opened,
    /// and highlight the right inventory part item icon
    /// </summary>
    public void Highlight( WeaponPartID iWeaponPartID )
    {
        HighlightHelper(GameModel.instance.weaponModel.allWeaponPartInfo[iWeaponPartID]);
    }

    /// <summary>
    /// Helper function to highlight the item and update the bottom information bar
    /// </summary>
    /// <param name="iWeaponPartInfo"></param>
    private void HighlightHelper( WeaponPartInfo iWeaponPartInfo )
    {
        currentSelectedWeaponPartID = iWeaponPartInfo.weaponPartID;
        highlighterSprite.transform.position = inventoryWeaponPart[(int)currentSelectedWeaponPartID].transform.position;
        currentPartSprite.SetSprite(iWeaponPartInfo.spriteName);
        currentPartNameText.Text = iWeaponPartInfo.displayNameText;
        currentPartOwnCountText.Text = iWeaponPartInfo.count.ToString();
        buyDiamondPriceText.Text = iWeaponPartInfo.costDiamond.ToString();
        sellCoinPriceText.Text = iWeaponPartInfo.sellPrice.ToString();
        sellButton.enabled = iWeaponPartInfo.count > 0;
    }

    /// <summary>
    /// Unsubscribe to methods in DestroyDel states
    /// </summary>
    private void OnDestroy()
    {
        WeaponPartInfo.weaponPartCountChangedDelegate -= WeaponPartCountChangedHandler;
        GameModel.changedLanguageDelegate -= UpdateLanguage;
    }

    /// <summary>
    /// Icon handler; like the others it receives only the tk2dButton, so the part must be matched
    /// from the button.
    /// </summary>
    private void PartButtonHandler(tk2dButton iButton)
    {
        Highlight(iButton.GetComponent<InventoryWeaponPart>().weaponPartID);
    }

    /// <summary>
    /// call on the weaponpartinventory model to update a weapon part, and callback for effects or other things
    /// who cares!
    /// </summary>
    /// <param name="iButton">tk2dButton argument of weapon part that's clicked</param>
    private void BuyButtonHandler(tk2dButton iButton)
    {
        GameModel.instance.weaponModel.BuyWeaponPart(currentSelectedWeaponPartID);
    }

    /// <summary>
    /// call on the weaponpartinventory model to update a weapon part, and callback for effects or other things
    /// who cares!
    /// </summary>
    /// <param name="iButton">tk2dButton argument of weapon part that's clicked</param>
    private void SellButtonHandler(tk2dButton iButton)
    {
        GameModel.instance.weaponModel.SellWeaponPart(currentSelectedWeaponPartID);
    }

	/// <summary>
	/// Close the inventory panel screen when button is pressed
	/// </summary>
	/// <param name="iButton">tk2dButton argument of weapon part that's clicked</param>
	private void CloseButtonHandler(tk2dButton iButton)
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Listening to updated currency amount by adding or subtracting from total weapon parts
    /// </summary>
    /// <param name="iCount"></param>
    private void WeaponPartCountChangedHandler( WeaponPartID iWeaponPartID, int iCount )
    {
        inventoryWeaponPart[(int)iWeaponPartID].partCountText.Text = iCount.ToString();
        if (iWeaponPartID == currentSelectedWeaponPartID)
            Highlight(iWeaponPartID);
    }

	// for bottom panel test languages
	public void UpdateLanguage(Language iLanguage)
	{
        FontModel fontModel = GameModel.instance.fontModel;
        titleText.Text = Localization.Localize("INVENTORY_TITLE");
        buyLabel.Text = Localization.Localize("INVENTORY_BUY");
        sellLabel.Text = Localization.Localize("INVENTORY_SELL");
        currentPartNameText.Text = GameModel.instance.weaponModel.allWeaponPartInfo[currentSelectedWeaponPartID].displayNameText;
        fontModel.SetInventoryPanelTitleFont(titleText);
        fontModel.SetInventoryPanelBuySellFont(buyLabel);
        fontModel.SetInventoryPanelBuySellFont(sellLabel);
	}
}
