using UnityEngine;
using System.Collections.Generic;

public class PanelModel : MonoBehaviour
{
	// reuse the popped panels
	private static List<GameObject> allPanels = null;
	/// <summary>
	/// Once more than this many panels are held, the closed ones are let go.
	/// </summary>
	private const int PANEL_REMOVE_THRESHOLD = 10;
	public GameObject alertPanelPrefab;

	/// <summary>
	/// Whether a dialog it showed is still open.
	/// </summary>
	public static bool isShowingPanel
	{
		get { return allPanels != null && allPanels.Exists(panel => panel != null); }
	}

	/// <summary>
	/// Opens a dialog with a title, a text and its yes and no buttons; without a no text the no
	/// button is hidden. Panels already closed are let go once more than the threshold were shown.
	/// </summary>
	public PanelScript ShowAlertPanel(string iTitle, string iDescription, string iYesText, PanelScript.YesButtonDelegate iYesDelegate, string iNoText, PanelScript.NoButtonDelegate iNoDelegate)
	{
		if (allPanels == null)
			allPanels = new List<GameObject>();
		if (allPanels.Count > PANEL_REMOVE_THRESHOLD)
			allPanels.RemoveAll(panel => panel == null);

		GameObject panelGO = (GameObject)Instantiate(alertPanelPrefab);
		allPanels.Add(panelGO);

		PanelScript panel = panelGO.GetComponent<PanelScript>();
		panel.SetTitle(iTitle);
		panel.SetDescription(iDescription);
		panel.SetYesButtonText(iYesText);
		panel.yesButtonDelegate = iYesDelegate;
		panel.noButtonDelegate = iNoDelegate;
		if (iNoText == null)
			panel.HideNoButton();
		else
			panel.SetNoButtonText(iNoText);
		return panel;
	}
}
