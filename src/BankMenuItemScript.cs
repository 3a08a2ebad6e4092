/*
 * A bank shop entry that shows a price, a reward amount and an optional bonus amount, and reports
 * presses with its IAPItem. InitScript stores the ID and callback, formats the price once, and
 * subscribes to IAPModel's static list-loaded delegate, until it is destroyed, so the store's price
 * is formatted again when a price list arrives. The price text becomes FREE or gets a sale prefix,
 * depending on ServerVars' saleEndsIn and the item ID. The bonus display waits 0.2 seconds before
 * reading ServerVars' iapBonuses.
 */
using UnityEngine;
using System.Collections;

public class BankMenuItemScript : MonoBehaviour {
	/// <summary>
	/// Scale applied to both x and y of itemReward whenever the no-bonus look is restored; z stays
	/// 1.
	/// </summary>
	const float REGULAR_REWARD_CHAR_SIZE = 0.11f;
	const float CROSSOUT_REWARD_CHAR_SIZE = 0.076f;
	public IAPItem bankItemID;
	
	public SpriteText itemPrice;
	public SpriteText itemReward;
	public UIButton clickArea;
	private SpriteText bonusItemReward;
	private tk2dSprite crossoutLine;
	private GameObject hotIcon;
	/// <summary>
	/// The price without FREE or a sale prefix: the label's own at first, the store's once its list
	/// has the item.
	/// </summary>
	private string price;
	public BankMenuItemClickedDelegate bankMenuItemClickedDelegate;
	public delegate void BankMenuItemClickedDelegate (IAPItem iIAPItem);
	
	/// <summary>
	/// The ID is stored before UpdatePrice runs because the price switch branches on bankItemID.
	/// </summary>
	public void InitScript (IAPItem iIAPItem, BankMenuItemClickedDelegate iBankMenuItemClickedDelegate) {
		bankItemID = iIAPItem;
		bankMenuItemClickedDelegate = iBankMenuItemClickedDelegate;
		UpdatePrice(false);
		// This is a '+=' on a static delegate, so the handler stays registered until something
		// removes it. Calling InitScript twice registers it twice, and one list load then runs
		// UpdatePrice twice.
		IAPModel.iAPLoadedDelegate += IAPLoadedHandler;
	}
	
	public void UpdatePrice (bool iUseServerPrice) {
		// Each call starts again from the plain price, so the prefixes below are never added twice.
		if (price == null) price = itemPrice.Text;
		if (iUseServerPrice) price = IAPModel.instance.GetFormattedPrice(bankItemID) ?? price;
		itemPrice.Text = price;

		// The displayed text is compared exactly, so only the string "$0.00" becomes FREE. Other
		// zero formats keep their text.
		if (itemPrice.Text == "$0.00")
			itemPrice.Text = "FREE";
		
		// update with sale price if applicable
		switch (bankItemID) {
		// Listed items get the discount prefix only when three things hold: saleEndsIn equals
		// GHConst.SALE_UNLIMITED, the price is not FREE, and the item is not HDWEAPONS with the HD
		// pack purchase flag set. For example, K500 at "$4.99" with an unlimited sale shows "65%
		// Off!" on one line and "Now $4.99" below. With a timed sale it keeps "$4.99".
		case IAPItem.K200:
		case IAPItem.K500:
		case IAPItem.K2000:
		case IAPItem.K5000:
		case IAPItem.K12000:
		case IAPItem.HDWEAPONS:
		case IAPItem.FREEWEAPONX5:
		case IAPItem.NOADS:
		case IAPItem.NORADS:
		case IAPItem.CUSTOMHERO:
		case IAPItem.REMOVETR:
			if (GameModel.instance.serverVars.saleEndsIn == GHConst.SALE_UNLIMITED && itemPrice.Text != "FREE" && !(PlayerPrefs.GetInt(GHConst.PREF_HAS_BOUGHT_HDPACK, 0) == 1 && bankItemID == IAPItem.HDWEAPONS)) {
				itemPrice.Text = "65% Off!\nNow " + itemPrice.Text;
			}
			break;
		// Every other non-free item always gets a prefix. An unlimited sale gives the 65% line.
		// Otherwise the saleEndsIn value is shown: a value of 3 gives "Sale Ends In", then "3",
		// then "Now" and the price, on three lines.
		default:
			if (itemPrice.Text != "FREE") {
				if (GameModel.instance.serverVars.saleEndsIn == GHConst.SALE_UNLIMITED) itemPrice.Text = "65% Off!\nNow " + itemPrice.Text;
				else itemPrice.Text = "Sale Ends In\n" + GameModel.instance.serverVars.saleEndsIn + "\nNow " + itemPrice.Text;
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Does nothing when bonusItemReward is null. Otherwise it restores the no-bonus look: crossout
	/// and bonus text are hidden, the bonus text is reset to white, and the reward text returns to
	/// regular scale and white.
	/// </summary>
	public void RemoveBonusAmount () {
		if (bonusItemReward != null) {
			crossoutLine.active = false;
			bonusItemReward.color = new Color (1, 1, 1);
			bonusItemReward.active = false;
			itemReward.Scale = new Vector3 (REGULAR_REWARD_CHAR_SIZE, REGULAR_REWARD_CHAR_SIZE, 1);
			itemReward.Color = Color.white;
		}
		
	}
	
	public void AddBonusAmount ()
	{
		// Runs as a coroutine on this MonoBehaviour, so it stops if the object is destroyed or
		// deactivated during the wait.
		StartCoroutine (AddBonusAmountSoon ());
	}
	
	IEnumerator AddBonusAmountSoon () {
		yield return new WaitForSeconds (0.2f); 
		
		// bonuses is read after the wait, so a change made during those 0.2 seconds is picked up.
		// Zero gives the same reset as RemoveBonusAmount. Any other value shows the crossout and
		// tints the bonus text, leaving itemReward's scale unchanged.
		if (GameModel.instance.serverVars.iapBonuses == 0) {
			crossoutLine.active = false;
			bonusItemReward.color = new Color (1, 1, 1);
			bonusItemReward.active = false;
			itemReward.Scale = new Vector3 (REGULAR_REWARD_CHAR_SIZE, REGULAR_REWARD_CHAR_SIZE, 1);
			itemReward.Color = Color.white;
		}
		else {
			crossoutLine.active = true;
			bonusItemReward.color = new Color (1, 0.78f, 0.342f);
			bonusItemReward.active = true;
		}

		// Per-item layout: the crossout is moved only while it is active, but itemReward's
		// position and the bonus text are set in both cases. IDs without a case keep their current
		// layout and text.
		switch (bankItemID) {
		case IAPItem.K200:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.055f, 0.0325f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.32f, -0.015f, -0.0051f);
			bonusItemReward.text = "210";
			break;
		case IAPItem.K500:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.012f, 0.0331f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.28f, -0.015f, -0.0051f);
			bonusItemReward.text = "550";
			break;
		case IAPItem.K2000:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.011f, 0.0331f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.28f, -0.015f, -0.0051f);
			bonusItemReward.text = "2,400";
			break;
		case IAPItem.K5000:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.013f, 0.0331f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.28f, -0.015f, -0.0051f);
			bonusItemReward.text = "6,000";
			break;
		case IAPItem.K12000:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.012f, 0.0331f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.28f, -0.015f, -0.0051f);
			bonusItemReward.text = "15,000";
			break;
		case IAPItem.DIAMOND10:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.008f, 0.033f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.294f, -0.012f, -0.0046f);
			bonusItemReward.text = "13";
			break;
		case IAPItem.DIAMOND25:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.006f, 0.033f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.295f, -0.0048f, -0.0046f);
			bonusItemReward.text = "30";
			break;
		case IAPItem.DIAMOND54:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.007f, 0.033f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.292f, -0.015f, -0.0046f);
			bonusItemReward.text = "70";
			break;
		case IAPItem.DIAMOND119:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.008f, 0.033f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.294f, -0.012f, -0.0046f);
			bonusItemReward.text = "154";
			break;
		case IAPItem.DIAMOND299:
			if (crossoutLine.active) crossoutLine.transform.localPosition = new Vector3 (0.008f, 0.033f, 0);
			itemReward.transform.localPosition = new Vector3 (-0.3f, 0, -0.004f);
			bonusItemReward.text = "389";
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only stores the reference. The press handler later hides this object and records the click
	/// in PlayerPrefs.
	/// </summary>
	public void AddHotIcon (GameObject iHotIcon) {
		hotIcon = iHotIcon;
	}
	
	public void StartPulsateHotIcon () {
	}
	
	public void StopPulsateHotIcon () {
	}
	
	/// <summary>
	/// Acts only on PRESS and only when a callback is set. With no callback the press is ignored
	/// entirely, including the hot-icon handling.
	/// </summary>
	void BankMenuItemHandler (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
			if (bankMenuItemClickedDelegate != null) {
				if (hotIcon != null) {
					hotIcon.SetActive(false);
					// The flag is persisted, so the click is remembered beyond this object's
					// lifetime.
					PlayerPrefs.SetInt(GHConst.PREF_HAS_HOTICON_CLICKED, 1);
				}
				clickArea.enabled = false; // turn it off so that the menu is not clickable for the next 0.2 seconds
				bankMenuItemClickedDelegate(bankItemID);
			}
		}
	}
	
	void IAPLoadedHandler () {
		// when a new price list becomes available, update the price
		UpdatePrice(true);
	}
	
	void OnDestroy () {
		IAPModel.iAPLoadedDelegate -= IAPLoadedHandler;
	}
}
