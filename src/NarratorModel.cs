/*
 * Keeps narrator messages in a private dictionary keyed by NarratorMessageID, with both Initialize
 * and LoadAllNarratorMessageInfo taking a JSON string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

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
        LoadAllNarratorMessageInfo(((TextAsset)Resources.Load(GHConst.NARRATOR_MESSAGE_INFO_FILE)).text);
        JsonData saved = J.Parse(string.IsNullOrEmpty(iJSONString) ? "{}" : iJSONString);
        foreach (KeyValuePair<string, int> pair in WeaponModel.SavedTable<int>(saved, "shown"))
            allNarratorMessageInfo[(NarratorMessageID)Enum.Parse(typeof(NarratorMessageID), pair.Key)].SetTimesHasShownBySaveFile(pair.Value);
        J.Decode(saved, ref hasReallyClickedOnMarketNew, "hasReallyClickedOnMarketNew");
        J.Decode(saved, ref hasReallyClickedOnFindWeapons, "hasReallyClickedOnFindWeapons");
        J.Decode(saved, ref hasFinishedScratchTutorial, "hasFinishedScratchTutorial");
    }

    /// <summary>
    /// Loads all narrator message info from a JSON string.
    /// </summary>
    /// <param name="iJSONString">JSON string.</param>
    private void LoadAllNarratorMessageInfo(string iJSONString)
    {
        allNarratorMessageInfo = new Dictionary<NarratorMessageID, NarratorMessageInfo>();
        JsonData messages = J.Parse(iJSONString);
        for (int i = 0; i < messages.Count; i++)
        {
            JsonData entry = messages[i];
            NarratorMessageInfo info = new NarratorMessageInfo(JsonMapper.ToObject<string[]>(entry["message"].ToJson()),
                                                               (NarratorMessageID)Enum.Parse(typeof(NarratorMessageID), (string)entry["id"]),
                                                               (NarratorMessageType)Enum.Parse(typeof(NarratorMessageType), (string)entry["type"]),
                                                               (int)entry["maxTimesCanShow"], 0);
            allNarratorMessageInfo[info.narratorMessageID] = info;
        }
    }

    /// <summary>
    /// The messages that have not yet been shown their maximum number of times.
    /// </summary>
    public List<NarratorMessageID> GetShowableMessages()
    {
        List<NarratorMessageID> showable = new List<NarratorMessageID>();
        foreach (NarratorMessageInfo info in allNarratorMessageInfo.Values)
            if (info.timesHasShown < info.maxTimesCanShow)
                showable.Add(info.narratorMessageID);
        return showable;
    }

    /// <summary>
    /// Counts one more showing of the message and gives its text in the game's language.
    /// </summary>
    public string ShowMessage(NarratorMessageID iNarratorMessageID)
    {
        NarratorMessageInfo info = allNarratorMessageInfo[iNarratorMessageID];
        info.increaseTimesSeen();
        return info.GetMessage(GameModel.language);
    }

    /// <summary>
    /// The shown counts and tutorial steps, as the save string that Initialize reads back.
    /// </summary>
    public string ToJSONString()
    {
        JsonData data = new JsonData();
        data["shown"] = new JsonData();
        foreach (NarratorMessageInfo info in allNarratorMessageInfo.Values)
            data["shown"][info.narratorMessageID.ToString()] = info.timesHasShown;
        data["hasReallyClickedOnMarketNew"] = hasReallyClickedOnMarketNew;
        data["hasReallyClickedOnFindWeapons"] = hasReallyClickedOnFindWeapons;
        data["hasFinishedScratchTutorial"] = hasFinishedScratchTutorial;
        return data.ToJson();
    }
}
