using System;
using LitJson;

/// <summary>
/// Reads named values out of a JSON object into fields. A key that the JSON lacks leaves the field
/// as it was, or sets the given default.
/// </summary>
public static class J
{
	public static void DecodeServerVars(string iJSONString, ref bool oValue, string iKey)
	{
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref bool oValue, string iKey, bool iDefault)
	{
		oValue = iDefault;
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref int oValue, string iKey)
	{
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref float oValue, string iKey)
	{
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref float oValue, string iKey, float iDefault)
	{
		oValue = iDefault;
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref string oValue, string iKey)
	{
		Decode(Parse(iJSONString), ref oValue, iKey);
	}

	public static void DecodeServerVars(string iJSONString, ref int[] oValue, string iKey)
	{
		JsonData value = Find(Parse(iJSONString), iKey);
		if (value == null || !value.IsArray)
			return;
		oValue = new int[value.Count];
		for (int i = 0; i < value.Count; i++)
			oValue[i] = (int)Number(value[i]);
	}

	private static string lastJSONString;
	private static JsonData lastData;

	/// <summary>
	/// The JSON text as an object, or null when the text is empty. The last text is kept parsed,
	/// since ServerVars.LoadFromJSON reads each of its keys from the same text.
	/// </summary>
	public static JsonData Parse(string iJSONString)
	{
		if (iJSONString != lastJSONString)
		{
			lastData = string.IsNullOrEmpty(iJSONString) ? null : JsonMapper.ToObject(iJSONString);
			lastJSONString = iJSONString;
		}
		return lastData;
	}

	public static void Decode(JsonData iData, ref bool oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = value.IsBoolean ? (bool)value : Number(value) != 0;
	}

	public static void Decode(JsonData iData, ref int oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = (int)Number(value);
	}

	public static void Decode(JsonData iData, ref long oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = value.IsLong ? (long)value : (long)Number(value);
	}

	public static void Decode(JsonData iData, ref float oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = (float)Number(value);
	}

	public static void Decode(JsonData iData, ref double oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = Number(value);
	}

	public static void Decode(JsonData iData, ref string oValue, string iKey)
	{
		JsonData value = Find(iData, iKey);
		if (value != null)
			oValue = value.IsString ? (string)value : value.ToJson();
	}

	private static JsonData Find(JsonData iData, string iKey)
	{
		if (iData == null || !iData.IsObject || !iData.ContainsKey(iKey))
			return null;
		return iData[iKey];
	}

	/// <summary>
	/// A JSON number as a double, whether it was written as an integer or not; a numeric string
	/// counts too.
	/// </summary>
	public static double Number(JsonData iValue)
	{
		if (iValue.IsInt)
			return (int)iValue;
		if (iValue.IsLong)
			return (long)iValue;
		if (iValue.IsDouble)
			return (double)iValue;
		return double.Parse((string)iValue, System.Globalization.CultureInfo.InvariantCulture);
	}
}
