/*
 * Keeps running game statistics in one object that survives scene loads: diamonds spent per
 * category, coins, diamonds and hearts earned in total and per income type, and a list of IAP
 * conversion entries. Awake keeps the first instance and destroys later copies. The per-type
 * arrays are built in Start, so the earn methods need Start to have run first. The logging methods
 * write to the Unity console.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatsModel : MonoBehaviour {
	
	/// <summary>
	/// Counts of enum names size the per-type arrays, so each enum's values must run from 0 to its
	/// count minus one to index them.
	/// </summary>
	public static int MAX_IAP_TRACK_COUNT = System.Enum.GetNames(typeof(IAPItem)).Length;
	public static int IAP_CONVERT_TYPE_COUNT = System.Enum.GetNames(typeof(IAPConvertType)).Length;
	public static int INCOME_TYPE_COUNT = System.Enum.GetNames(typeof(IncomeType)).Length;
	
	public static StatsModel instance = null;
	
	#region state var
	public int[] chestGameTemplateDiamondSpent { get; private set; }
	public int[] chestGameTemplatePlayCount { get; private set; }
	public float diamondsSpentTotal { get; private set; }
	public float diamondsSpentWeaponPartsCommon { get; private set; }
	public float diamondsSpentWeaponPartsUnique { get; private set; }
	public float diamondsSpentWeaponAssembleSpeedUp { get; private set; }
	public float diamondsSpentStageBuy { get; private set; }
	public float diamondsSpentStageSpeedUp { get; private set; }
	public float diamondsSpentRevive { get; private set; }
	public float diamondsSpentChestGamePlay { get; private set; }
	public float diamondsSpentBossBuy { get; private set; }
	public float[] diamondsSpentChestGameContinue { get; private set; }
	// Diamonds earnt type
	public int totalIAPConvert { get; private set; }
	public List<string> iapConvertTypeAndNote { get; private set; }
	
	// Resources
	public float totalCoinsEarnt { get; private set; }
	public float totalDiamondsEarnt { get; private set; }
	public float totalHeartsEarnt { get; private set; }
	public float[] coinsEarntType { get; private set; }
	public float[] diamondsEarntType { get; private set; }
	public float[] heartsEarntType { get; private set; }
	#endregion state var
	
	public int lastLoggedPlayTimeMinute = 0;
	
	private string 	FLURRY_PARAM_CURRENT_LEVEL 		= "CurrentLevel",
		FLURRY_PARAM_IAP_TYPE 			= "IAPType",
		FLURRY_PARAM_CONVERSION_TYPE 	= "ConversionType",
		FLURRY_PARAM_CONVERSION_NOTE 	= "ConversionNote",
		FLURRY_EVENT_IAP_PURCHASE 		= "IAPPurchase";
	
	private void Awake()
	{
		// A live instance converts to true, so a second copy destroys its whole object, and the
		// return keeps it from replacing instance.
		if(instance)
		{
			DestroyImmediate(this.gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		
		// Sized by GHConst.CHEST_GAME_TEMPLATE_COUNT, so template indices must be below it.
		this.chestGameTemplateDiamondSpent			= new int[GHConst.CHEST_GAME_TEMPLATE_COUNT];
		this.chestGameTemplatePlayCount				= new int[GHConst.CHEST_GAME_TEMPLATE_COUNT];
	}
	
	private void Start()
	{
		// These arrays and the list are null until Start, so earn and convert calls made before
		// then fail.
		this.coinsEarntType							= new float[INCOME_TYPE_COUNT];
		this.diamondsEarntType						= new float[INCOME_TYPE_COUNT];
		this.heartsEarntType						= new float[INCOME_TYPE_COUNT];
		this.iapConvertTypeAndNote					= new List<string>();
	}
	
	private void OnApplicationQuit()
	{
	}
	
	private void OnApplicationPause(bool pause) {
		if(Debug.isDebugBuild)
			return;
	
	}
// Diamonds Spend
	public void IncrementChestGameTemplatePlay(int iTemplate)
	{
	}
	public void IncrementChestGameTemplateDiamondSpending(int iTemplate, int iDiamonds)
	{
	}
	
	public void IncrementDiamondSpentTotal(float iCount)
	{
		this.diamondsSpentTotal += iCount;
	}
	
	public void IncrementDiamondSpentWeaopnPartsCommon(float iCount)
	{
		this.diamondsSpentWeaponPartsCommon += iCount;
	}
	
	public void IncrementDiamondSpentWeaponPartsUnique(float iCount)
	{
		this.diamondsSpentWeaponPartsUnique += iCount;
	}
	
	public void IncrementDiamondSpentAssembleSpeedUp(float iCount)
	{
		this.diamondsSpentWeaponAssembleSpeedUp += iCount;
	}
	
	public void IncrementDiamondSpentStageBuy(float iCount)
	{
		this.diamondsSpentStageBuy += iCount;
	}
	
	public void IncrementDiamondSpentStageSpeedUp(float iCount)
	{
		this.diamondsSpentStageSpeedUp += iCount;
	}
	
	public void IncrementDiamondSpentRevive(float iCount)
	{
		this.diamondsSpentRevive += iCount;
	}
	
	public void IncrementDiamondSpentChestGamePlay(float iCount)
	{
	}
	
	public void IncrementDiamondSpentBossBuy(float iCount)
	{
		this.diamondsSpentBossBuy += iCount;
	}
	
	public void IncrementDiamondSpentChestGameContinue(float iCount, int iContinueIndex)
	{
		
		if(diamondsSpentChestGameContinue == null){
			// The five-slot array is created on the first call.
			this.diamondsSpentChestGameContinue = new float[] {0,0,0,0,0};
		}
	}
	
	
	public void LogIAPConvert(IAPConvertType iIAPConvertType, string iConvertNote)
	{
		this.totalIAPConvert++;
		// Entries read as the enum name, a colon, then the note.
		this.iapConvertTypeAndNote.Add(iIAPConvertType + ":" + iConvertNote);
	}
	
// Resources
	public void IncrementCoinsEarnt(IncomeType iIncomeType, float iAmount)
	{
		this.totalCoinsEarnt += iAmount;
		// Both the total and the slot for the income type grow by the same amount, the slot being
		// the enum's integer value.
		this.coinsEarntType[(int)iIncomeType] += iAmount;
	}
	
	public void IncrementDiamondsEarnt(IncomeType iIncomeType, float iAmount)
	{
		this.totalDiamondsEarnt += iAmount;
		this.diamondsEarntType[(int)iIncomeType] += iAmount;
	}
	
	public void IncrementHeartsEarnt(IncomeType iIncomeType, float iAmount)
	{
		this.totalHeartsEarnt += iAmount;
		this.heartsEarntType[(int)iIncomeType] += iAmount;
	}
	
	public void LogFlurryIAPPurhcase(IAPItem iIAPItem, IAPConvertType iIAPConvertType, string iConvertNote)
	{
		Debug.Log("Purchase Item: " + iIAPItem.ToString());
		// The bitwise test passes when iIAPItem holds every bit of Diamonds8, so one value can
		// pass both tests.
		if((iIAPItem & IAPItem.Diamonds8) == IAPItem.Diamonds8)
			Debug.Log("Purchase Item: Diamonds8 ");
		if((iIAPItem & IAPItem.NonRewindItem2) == IAPItem.NonRewindItem2)
			Debug.Log("Purchase Item: NonRewindItem2 ");
	}
	
	public void TestLogFlurryEvent()
	{
		Debug.Log("Flurry - TestLogFlurryEvent");
	}
	
	public void TestLogFlurryEvent2()
	{
		Debug.Log("Flurry - TestLogFlurryEvent2");
	}

	/// <summary>
	/// Records an analytics event by name.
	/// </summary>
	public void LogEvent(string iEventName)
	{
		Debug.Log("Flurry - " + iEventName);
	}
}
