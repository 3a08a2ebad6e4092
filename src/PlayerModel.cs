using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component that owns the PlayerInfo. Other code can read it through playerInfo but cannot
/// replace it, because the setter is private.
/// </summary>
public class PlayerModel : MonoBehaviour 
{
	/// <summary>
	/// Static delegate, so subscribers outlive any one PlayerModel. iIsFirstTime lets listeners
	/// tell the first sync apart from later ones.
	/// </summary>
	public delegate void PlayerSyncedDelegate(bool iIsFirstTime);
	public static PlayerSyncedDelegate playerSyncedDelegate;
	
	public PlayerInfo playerInfo 
	{
		get { return _playerInfo; }
		private set { _playerInfo = value; }
	}
	
	private bool needToSetToSaveFileHacker;
	private PlayerInfo _playerInfo;
	private float _coinEarnRate;
	private bool _playerInfoSynced;

	public float coinEarnRate
	{
		get { return _coinEarnRate; }
		private set { _coinEarnRate = value; }
	}
	
	public bool playerInfoSynced
	{
		get { return _playerInfoSynced; }
		private set { _playerInfoSynced = value; }
	}
	
	public void InitializePlayerModel(SaveFile iSaveFile)
	{	
	}	
	
	protected void LoadPlayerInfo(SaveFile iSaveFile)
	{
	}
	
	private void LoadAllRankInfo()
	{
	}
	
	/// <summary>
	/// Has an overload that also takes the coins still on the ground. Diamonds have the same pair
	/// of overloads.
	/// </summary>
	public void AddCoins( float iTotalCoins , IncomeType iIncomeType)
	{
	}
	
	public void SpendCoins( float iTotalCoins )
	{
	}
	
	public void AddCoins(float iTotalCoins, float iCoinsOnGround, IncomeType iIncomeType)
	{
	}
	
	public void AddCoinsViaWeapon(float iTotalCoins)
	{
	}
	
	public void UpdateCoinsRate()
	{
	}
	
	public void SpendDiamonds( float iTotalDiamonds )
	{
	}
	
	public void AddDiamonds( float iTotalDiamonds , IncomeType iIncomeType)
	{
	}
	
	public void AddDiamonds(float iTotalDiamonds, float iDiamondsOnGround, IncomeType iIncomeType)
	{
	}
	
	public void AddXP( float iAmount )
	{
	}
	
	public void SpendHearts( int iAmount )
	{
	}
	
	public void BuyHeart()
	{
	}
	
	public void BuyLevelUp()
	{
	}
	
	public void AddHearts( int iAmount , IncomeType iIncomeType)
	{
	}
	
	public void SetIsSaveFileHacker()
	{
	
	}
	
	public void SyncPlayerModel(bool iForceToSync)
	{
		
	}
	
	/// <summary>
	/// Both handlers receive a result dictionary and a sender object. The failure handler also
	/// receives an error code and a message.
	/// </summary>
	private void SyncPlayerModelSuccessfulHander( Dictionary< string , object > iResult , object iSenderID)
	{
		
	}
	
	private void SyncPlayerModelFailedfulHander( string iErrorCode , string iErrorMessage , Dictionary< string , object > iResult , object iSenderID)
	{
		
	}
	
	private void BossDeathHandler(bool iIsDramaticKill,WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
	}
}
