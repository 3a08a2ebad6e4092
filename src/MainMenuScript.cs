using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The main menu: its tab buttons (each carrying an EnumHUDTab) show that tab's page. HUD marks
/// which panels have been opened from it.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
	/// <summary>
	/// One page for each HUDTab, in its order.
	/// </summary>
	public GameObject[] tabPages;

	public HUDTab currentTab { get; private set; }

	public bool hasOpenBossPanel;
	public bool hasOpenWeaponCustomizationPanel;
	public bool hasOpenScratchCardPanel;
	public UniqueWeaponPanel uniqueWeaponPanel;

	private Dictionary<WeaponID, WeaponMenuItemScript> weaponMenuItems = new Dictionary<WeaponID, WeaponMenuItemScript>();

	private void Start()
	{
		foreach (EnumHUDTab tab in GetComponentsInChildren<EnumHUDTab>(true))
			tab.GetComponent<tk2dButton>().OnClick += TabButtonHandler;
		SelectTab(currentTab);
		FillWeaponsPage();
		FillStagesPage();
	}

	private Dictionary<StageID, StageMenuItemScript> stageMenuItems = new Dictionary<StageID, StageMenuItemScript>();

	/// <summary>
	/// One tile for each stage of the catalog on the stages page, in a row; a tile shows the time
	/// left while its stage arrives.
	/// </summary>
	private void FillStagesPage()
	{
		int index = 0;
		foreach (StageID stageID in GameModel.instance.allStageIDs)
		{
			if (stageID == StageID.NONE)
				continue;
			GameObject tile = (GameObject)Instantiate(HUD.instance.prefabStageMenuItem);
			tile.name = stageID.ToString();
			tile.transform.parent = tabPages[(int)HUDTab.STAGES].transform;
			tile.transform.localPosition = new Vector3(index++ * 1.5f, 0f, 0f);
			stageMenuItems[stageID] = tile.GetComponent<StageMenuItemScript>();
			stageMenuItems[stageID].InitScript(stageID);
		}
		GameModel.instance.stageModel.updateStageArrivalTimerDelegate += UpdateStageArrivalTimerHandler;
	}

	private void UpdateStageArrivalTimerHandler(StageInfo iStageInfo, string iTimer)
	{
		stageMenuItems[iStageInfo.stageID].UpdateStageMenuIconTimer(iTimer);
	}

	/// <summary>
	/// One tile for each weapon of the catalog on the weapons page, in rows of four; a weapon with
	/// nothing in play has none.
	/// </summary>
	private void FillWeaponsPage()
	{
		int index = 0;
		foreach (WeaponID weaponID in GameModel.instance.weaponModel.allWeaponInfo.Keys)
		{
			if (!WeaponManagerHandler.HasWeaponManager(weaponID))
				continue;
			GameObject tile = (GameObject)Instantiate(HUD.instance.prefabWeaponMenuItem);
			tile.name = weaponID.ToString();
			tile.transform.parent = tabPages[(int)HUDTab.WEAPONS].transform;
			tile.transform.localPosition = new Vector3(index % 4 * 1.2f, -(index / 4) * 1.2f, 0f);
			weaponMenuItems[weaponID] = tile.GetComponent<WeaponMenuItemScript>();
			weaponMenuItems[weaponID].InitScript(weaponID, WeaponMenuItemClickedHandler);
			index++;
		}
		GameModel.instance.weaponModel.updateAssembleTimerDelegate += UpdateAssembleTimerHandler;
		GameModel.instance.weaponModel.doneAssemblingDelegate += DoneAssemblingHandler;
	}

	private void OnDestroy()
	{
		if (weaponMenuItems.Count == 0)
			return;
		GameModel.instance.weaponModel.updateAssembleTimerDelegate -= UpdateAssembleTimerHandler;
		GameModel.instance.weaponModel.doneAssemblingDelegate -= DoneAssemblingHandler;
		GameModel.instance.stageModel.updateStageArrivalTimerDelegate -= UpdateStageArrivalTimerHandler;
	}

	/// <summary>
	/// A weapon's tile shows the time left to assemble it.
	/// </summary>
	private void UpdateAssembleTimerHandler(WeaponInfo iWeaponInfo, string iTimer)
	{
		weaponMenuItems[iWeaponInfo.weaponID].UpdateWeaponMenuIconTimer(iTimer);
	}

	private void DoneAssemblingHandler(WeaponInfo iWeaponInfo)
	{
		weaponMenuItems[iWeaponInfo.weaponID].RemoveTimer();
	}

	/// <summary>
	/// A locked weapon is bought for its coins, or assembled from parts on the unique weapon panel;
	/// pressing the selected weapon upgrades it; any weapon pressed becomes the selected one. Too
	/// few coins buy nothing.
	/// </summary>
	private void WeaponMenuItemClickedHandler(WeaponID iWeaponID)
	{
		GameModel gameModel = GameModel.instance;
		PlayerModel playerModel = gameModel.playerModel;
		WeaponInfo info = gameModel.weaponModel.allWeaponInfo[iWeaponID];
		if (!info.isUnlocked)
		{
			if (info.requiresParts)
			{
				uniqueWeaponPanel.UpdateUniqueWeaponPanel(iWeaponID);
				uniqueWeaponPanel.OpenUniqueWeaponPanel();
				return;
			}
			if (playerModel.playerInfo.coins < info.costCoin)
				return;
			playerModel.SpendCoins(info.costCoin);
			playerModel.playerInfo.IncrementWeaponUnlock(iWeaponID);
			info.UnlockWeapon();
			HUD.instance.narrator.PlayWeaponCollectedMessage(iWeaponID);
			playerModel.UpdateCoinsRate();
			gameModel.saveModel.SetNeedToSaveWeaponModel();
		}
		else if (playerModel.playerInfo.lastSelectedWeapon == iWeaponID && (int)info.weaponLevel < GHConst.WEAPON_MAX_LEVEL)
		{
			if (playerModel.playerInfo.coins < info.costUpgrade)
				return;
			playerModel.SpendCoins(info.costUpgrade);
			playerModel.playerInfo.IncrementWeaponUpgrade(iWeaponID, info.costUpgrade);
			info.UpgradeWeapon();
			gameModel.objectiveModel.AddToWeaponUpgradeObjectives();
			gameModel.saveModel.SetNeedToSaveWeaponModel();
		}
		playerModel.playerInfo.lastSelectedWeapon = iWeaponID;
		WeaponManagerHandler.instance.SelectWeapon(iWeaponID);
	}

	private void TabButtonHandler(tk2dButton iButton)
	{
		SelectTab(iButton.GetComponent<EnumHUDTab>().hudTab);
	}

	public void SelectTab(HUDTab iHudTab)
	{
		currentTab = iHudTab;
		for (int i = 0; i < tabPages.Length; i++)
			tabPages[i].SetActive(i == (int)iHudTab);
		if (iHudTab == HUDTab.BOSSES)
			ShowBossesPage();
	}

	private const float BOSS_ITEM_SPACING = 1.5f;

	/// <summary>
	/// The user's bosses as portraits on the bosses page, then the tile that sells a new one.
	/// </summary>
	public void ShowBossesPage()
	{
		Transform page = tabPages[(int)HUDTab.BOSSES].transform;
		foreach (Transform item in page)
			Destroy(item.gameObject);

		HUD hud = HUD.instance;
		int position = 0;
		foreach (BossCustomizationProfile profile in GameModel.instance.bossModel.allUserBossCustomizations.Values)
		{
			GameObject itemGO = AddBossesPageItem(hud.prefabBossMenuItem, "Boss" + profile.bossIndex, position++);
			itemGO.GetComponent<BossMenuItemScript>().InitScript(profile, BossMenuItemClickedHandler);
		}
		AddBossesPageItem(hud.prefabBossMenuItemNew, "NewBoss", position).GetComponent<BossMenuItemNewScript>().InitScript(hud.OpenBuyBossPanel);
	}

	private GameObject AddBossesPageItem(GameObject iPrefab, string iName, int iPosition)
	{
		GameObject itemGO = (GameObject)Instantiate(iPrefab);
		itemGO.name = iName;
		itemGO.transform.parent = tabPages[(int)HUDTab.BOSSES].transform;
		itemGO.transform.localPosition = new Vector3(iPosition * BOSS_ITEM_SPACING, 0, 0);
		return itemGO;
	}

	private void BossMenuItemClickedHandler(int iBossIndex)
	{
		GameModel.instance.bossModel.SetSelectedBossCustomizationProfile(iBossIndex);
		BossHandler.instance.LoadBossCustomizationProfile(GameModel.instance.bossModel.currentSelectedBoss);
		BossScript boss = BossScript.GetBossObject();
		if (boss != null)
			boss.LoadCustomization(BossHandler.instance.bossCustomizationProfile);
	}
}
