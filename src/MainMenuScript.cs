using UnityEngine;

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

	private void Start()
	{
		foreach (EnumHUDTab tab in GetComponentsInChildren<EnumHUDTab>(true))
			tab.GetComponent<tk2dButton>().OnClick += TabButtonHandler;
		SelectTab(currentTab);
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
	}
}
