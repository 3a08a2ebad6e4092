using UnityEngine;
using System.Collections.Generic;

public class PanelModel : MonoBehaviour
{
	// reuse the popped panels
	private static List<GameObject> allPanels = null;
	/// <summary>
	/// allPanels is static, shared by every PanelModel, and starts null.
	/// </summary>
	private const int PANEL_REMOVE_THRESHOLD = 10;
	public GameObject alertPanelPrefab;
}
