/*
 * Keeps narrator messages in a private dictionary keyed by NarratorMessageID, with both Initialize
 * and LoadAllNarratorMessageInfo taking a JSON string.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NarratorModel
/// </summary>
public class NarratorModel : MonoBehaviour {

    /// <summary>
    /// An ID absent from this dictionary makes the indexer throw KeyNotFoundException.
    /// </summary>
    private Dictionary<NarratorMessageID, NarratorMessageInfo> allNarratorMessageInfo;

    /// <summary>
    /// Tutorial steps the player has been through.
    /// </summary>
    public bool hasReallyClickedOnMarketNew;
    public bool hasReallyClickedOnFindWeapons;
    public bool hasFinishedScratchTutorial;

    /// <summary> Initializes this instance. </summary>
    /// <param name="iJSONString">JSON string.</param>
    public void Initialize(string iJSONString)
    {
    }

    /// <summary>
    /// Loads all narrator message info from a JSON string.
    /// </summary>
    /// <param name="iJSONString">JSON string.</param>
    private void LoadAllNarratorMessageInfo(string iJSONString)
    {
    }
}
