// Stand-in for the Everyplay replay SDK: it records while told to, keeps the last recording, and
// logs when that recording is played or its view is opened.
public static class Everyplay
{
	static bool recording;
	public static int recordingCount { get; private set; }

	public static bool IsSupported() => true;
	public static bool IsRecordingSupported() => true;
	public static bool IsRecording() => recording;

	public static void StartRecording() => recording = true;

	public static void StopRecording()
	{
		if (recording)
			recordingCount++;
		recording = false;
	}

	public static void PlayLastRecording()
	{
		if (recordingCount > 0)
			UnityEngine.Debug.Log("Everyplay plays recording " + recordingCount);
	}

	public static void Show() => UnityEngine.Debug.Log("Everyplay view opened");
}
