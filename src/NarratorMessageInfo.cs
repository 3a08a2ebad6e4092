/*
 * One narrator message: its text as a string array, an ID, a type, a cap on showings and a count
 * of showings so far. Every value is publicly readable but privately set. Outside code can
 * therefore move the count only through increaseTimesSeen and SetTimesHasShownBySaveFile, the
 * second taking a count from the save file.
 */
using UnityEngine;

/// <summary>
/// NarratorMessageInfo - info about a single narrator message
/// </summary>
public class NarratorMessageInfo
{
    /// <summary>
    /// One text for each language; GetMessage reads it.
    /// </summary>
    private string[] message;
    private NarratorMessageID mNarratorMessageID;
    private NarratorMessageType mNarratorMessageType;
    /// <summary>
    /// Plain ints: nothing in the type keeps the shown count at or below the cap, or at zero or
    /// above.
    /// </summary>
    private int mMaxTimesCanShow;
    private int mTimesHasShown;

    public NarratorMessageInfo(string[] iMessage,
                               NarratorMessageID iNarratorMessageID,
                               NarratorMessageType iNarratorMessageType,
                               int iMaxTimesCanShow,
                               int iTimesHasShown)
    {
        message = iMessage;
        narratorMessageID = iNarratorMessageID;
        narratorMessageType = iNarratorMessageType;
        maxTimesCanShow = iMaxTimesCanShow;
        timesHasShown = iTimesHasShown;
    }

    /// <summary> The message's text in that language, or in the first one when it has none. </summary>
    public string GetMessage(Language iLanguage)
    {
        return (int)iLanguage < message.Length ? message[(int)iLanguage] : message[0];
    }

    /// <summary> Narrator message ID </summary>
    public NarratorMessageID narratorMessageID
    {
        get { return mNarratorMessageID; }
        private set { mNarratorMessageID = value; }
    }

    /// <summary> Narrator message type </summary>
    public NarratorMessageType narratorMessageType
    {
        get { return mNarratorMessageType; }
        private set { mNarratorMessageType = value; }
    }

    /// <summary> Maximum # of times can be shown </summary>
    public int maxTimesCanShow
    {
        get { return mMaxTimesCanShow; }
        private set { mMaxTimesCanShow = value; }
    }

    /// <summary> # of times it has been shown </summary>
    public int timesHasShown
    {
        get { return mTimesHasShown; }
        private set { mTimesHasShown = value; }
    }

    /// <summary> Increases the How many Times the messages has Seen. </summary>
    public void increaseTimesSeen()
    {
        timesHasShown++;
    }

    /// <summary>
    /// Sets the # of times it has been shown from the save file.
    /// </summary>
    /// <param name='iTimesHasShown'># of times it has been shown</param>
    public void SetTimesHasShownBySaveFile(int iTimesHasShown)
    {
        timesHasShown = iTimesHasShown;
    }
}
