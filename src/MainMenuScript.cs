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
	}
}
