/*
 * Runs one scratch card. SetupCard draws the prize slots from ScratchCardDatabase, puts the grand
 * prize and a second prize under two different pads, and sets the prize sprites' texture windows.
 * Each pad reports in FullyScratchedPad when it is fully scratched. Until the count reaches
 * maxScratchesAllowed, that pad's prize only fades; at the limit, the reward effects play and
 * RewardUser pays out the chosen prize row, updates the saved counters and giveaway tracking, and
 * calls scratchCardFinishedCallback. GetNextRandomCard picks which pad is next, resets the others
 * and moves the highlight to it. These steps share scratchPadReward, beingScratched,
 * notYetScratchedList, scratchPasses and fullyScratchedPads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ScratchCardPanelScript : MonoBehaviour
{
	public static float[]		DEFAULT_SLOT_VALUES = null;
	
	/// <summary>
	/// prizeRows[k] holds the reward of the card's slot k; slot 0 is the grand prize. Pads 0 and 1
	/// are indexed directly, so at least two are needed.
	/// </summary>
	public ScratcherScript[]	scratchPads;
	public	ScratchPrizeRowScript[]	prizeRows;
	public SpriteText			serialNumber;
	
	public tk2dSprite 			grandPrizeSprite;
	public tk2dSprite 			secondPrizeSprite;
	public GHSpriteText			grandPrizeAmountText;
	public GHSpriteText 		secondPrizeAmountText;
	
	public tk2dSprite 			grandPrizeHighlight;
	public tk2dSprite 			secondPrizeHighlight;
	
	public tk2dSprite			stickerSprite;
	
	public GameObject			highlightPS;
	public GameObject			rewardPS;
	public GameObject			rewardAnimationEndPoint;
	
	public GameObject			burstPS;
	public GameObject			lameBurstPS;
	public AudioClip			fireworkSound;
	
	public tk2dSprite			BG1;
	public tk2dSprite			BG2;
	
	public int	currentScratchNum
	{
		get;
		private set;
	}
	
	/// <summary>
	/// How many fully scratched pads trigger the payout in FullyScratchedPad.
	/// </summary>
	private int					maxScratchesAllowed;
	private ScratcherScript 	currentScratcher;
	
	/// <summary>
	/// Pads in play and pads not yet picked. GetNextRandomCard removes the pad it chooses from the
	/// second list and adds it to the first.
	/// </summary>
	private ArrayList			beingScratched;
	private ArrayList			notYetScratchedList;
	
	/// <summary>
	/// Maps each pad to a prize row index. Entries of -1 are replaced with Random.Range(3, 7), that
	/// is 3 to 6, before the next pad is picked.
	/// </summary>
	private Dictionary<ScratcherScript, int>	scratchPadReward;
	
	public int 					fullyScratchedPads
	{
		private set;
		get;
	}
	
	public delegate void ScratchCardFinishedCallback(ScratchCardPanelScript iScratchCard);
	public ScratchCardFinishedCallback	scratchCardFinishedCallback;
	
	public bool					scratchingCard
	{
		private set;
		get;
	}
	
	/// <summary>
	/// Delay for the reward sprite animation. GetNextRandomCard waits 1.2 times this long.
	/// </summary>
	private float				rotateDuration;
	private float				rotateFreq;
	
	private Reward[]			allRewards;
	
	/// <summary>
	/// One slot per prize row; slot 0 is always the grand prize that SetupCard places.
	/// </summary>
	private Reward[]			allScratchSlots;
	
	public bool					isHighChanceCard
	{
		private set;
		get;
	}
	
	public bool					isScratchingOnePad
	{
		private set;
		get;
	}
	
	private float[]				scratchSlotWeightsArray;

	/// <summary>
	/// The pad whose scratcher sprite is moving, or null; the passes over the current pad; the
	/// particles that a scratched pad's prize sets off.
	/// </summary>
	private ScratcherScript		scratcherScriptInMotion;
	private int					scratchPasses;
	public GameObject			normalRewardPS;
	
	/// <summary>
	/// The prize textures with the sticker composited in, made by the last setup; the next setup
	/// and OnDestroy destroy them.
	/// </summary>
	private Texture2D			grandPrizeTexture;
	private Texture2D			secondPrizeTexture;

    //---------------------------------------------------------------------------------------------------
    private void Start()
    {
		// HD devices get 3 s and 12, other devices 6 s and 6.
		rotateDuration = GameModel.IsHDDevice() ? 3.0f : 6.0f;
		rotateFreq = GameModel.IsHDDevice() ? 12 : 6;
		
		scratchingCard = false;
    }
    
    //---------------------------------------------------------------------------------------------------
	private void OnDestroy()
	{
		Destroy(grandPrizeTexture);
		Destroy(secondPrizeTexture);
	}
	
    //---------------------------------------------------------------------------------------------------
	private void Update()
	{
		// Keeps the scratch particle effect on the moving scratcher sprite every frame.
		if (scratcherScriptInMotion != null)
		{
			scratcherScriptInMotion.scratchEffectPS.transform.position =
				scratcherScriptInMotion.scratcherSprite.transform.position; 
		}
	}
	
	/// <summary>
	/// Fills the slots, resets the per-card lists, composites sticker textures when needed, and
	/// assigns the grand and second prizes to two different pads.
	/// </summary>
	public void SetupCard()
	{
		currentScratchNum = 0;
		
		allRewards = ScratchCardDatabase.GetNewCard(GameModel.instance.playerModel.playerInfo.scratchCardCurrentCurrency);
		
		// The arrays are only reallocated when their size no longer matches prizeRows, so repeated
		// setups reuse them.
		if (allScratchSlots == null || allScratchSlots.Length != prizeRows.Length)
		{
			allScratchSlots = new Reward[prizeRows.Length];
		}
		
		if (scratchSlotWeightsArray == null || scratchSlotWeightsArray.Length != prizeRows.Length)
		{
			scratchSlotWeightsArray = new float[prizeRows.Length];
		}
		
		// On a hidden-grand-prize card, slot 0 is the crate grand prize with count 0. The other
		// slots copy random entries 0 to 3 of allRewards, and all weights are equal.
		if (ScratchCardDatabase.IsHiddenGrandPrizeCard(GameModel.instance.playerModel.playerInfo.scratchCardCurrentCurrency))
		{
			allScratchSlots[0] = new Reward(RewardID.PLAYER_MODEL_CRATE_GRAND_PRIZE, 0);
				
			for (int count = 1; count < allScratchSlots.Length; ++count)
			{
				allScratchSlots[count] = allRewards[Random.Range(0, 4)];				
			}
			
			for (int count = 0; count < allScratchSlots.Length; ++count)
			{
				scratchSlotWeightsArray[count] = 1;
			}
		}
		else
		{
			// For each slot, rewards are drawn by drop chance until one is found whose rewardID is
			// not already in an earlier slot. There are at most 100 draws; after that the last
			// draw is kept as it is.
			for (int count = 0; count < allScratchSlots.Length; ++count)
			{
				Reward newReward = null;
				bool notFound = true;
				int infiniteLoop = 100;
				
				// Sized by the number of RewardID names and filled from allRewards by position, so
				// allRewards must have at least that many entries.
				float[]	dropChanceArray = new float[System.Enum.GetNames(typeof(RewardID)).Length];
				
				do
				{
					for (int count2 = 0; count2 < dropChanceArray.Length; ++count2)
					{
						dropChanceArray[count2] = allRewards[count2].dropChance;
					}
						
					int	selectedIndex = GHTool.GetWeightedRandomIndex(dropChanceArray);
					
					newReward = allRewards[selectedIndex];
					
					notFound = false;
					
					// Only slots 0 to count−1 are checked, since later slots are not filled yet.
					for (int count2 = 0; count2 < count; ++count2)
					{
						if (allScratchSlots[count2].rewardID == newReward.rewardID)
						{
							notFound = true;
							break;
						}	
					}
				}
				while (--infiniteLoop > 0 && notFound);	
				
				allScratchSlots[count] = newReward;
			}
			
			for (int count = 0; count < scratchSlotWeightsArray.Length; ++count)
			{
				scratchSlotWeightsArray[count] = allScratchSlots[count].dropChance;
			}
		}
		
		// The serial number shows how many cards have been scratched in total.
		serialNumber.text ="#" + Localization.FormatNumberCash(GameModel.instance.playerModel.playerInfo.scratchCardDoneCount);
		
		fullyScratchedPads = 0;
		
		// New containers are made on every setup, so the Clear calls just after work on empty
		// collections.
		beingScratched = new ArrayList();
		notYetScratchedList = new ArrayList();
		
		scratchPadReward = new Dictionary<ScratcherScript, int>();
		
		beingScratched.Clear();
		notYetScratchedList.Clear();
		
		scratchPadReward.Clear();
		
		// Every pad starts the card as not yet scratched.
		foreach (ScratcherScript scratchPad in scratchPads)
		{
			notYetScratchedList.Add(scratchPad);
		}

		// Each row shows its slot's prize. The pads start whole and report to this card; a pad
		// other than the two prize pads hides one of the lesser prizes of slots 3 to 6.
		maxScratchesAllowed = GHConst.MAX_FREE_SCRATCHES;
		for (int count = 0; count < prizeRows.Length; ++count)
		{
			prizeRows[count].rewardID = allScratchSlots[count].rewardID;
			prizeRows[count].prizeIndex = count;
			prizeRows[count].rewardAmount = allScratchSlots[count].count;
		}
		foreach (ScratcherScript scratchPad in scratchPads)
		{
			int slot = Random.Range(3, 7);
			scratchPad.ResetScratch();
			scratchPad.SetPrizeSprite(allScratchSlots[slot].rewardID + "_");
			scratchPad.SetPrizeAmount(allScratchSlots[slot].count);
			scratchPadReward[scratchPad] = slot;
			scratchPad.fullyScratchedCallback = FullyScratchedPad;
			scratchPad.firstScratchCallback = FirstScratchCallback;
			scratchPad.canIScratch = iScratchScript => scratchingCard;
		}
		
		Vector2 grandPrizeTextureSize =  grandPrizeSprite.CurrentSprite.texelSize;
		Vector2 secondPrizeTextureSize =  secondPrizeSprite.CurrentSprite.texelSize;
		
		// The sticker is composited only when the grand prize texture and the sticker texture
		// differ in width or height.
		bool createNewStickerTexture = (grandPrizeSprite.CurrentSprite.material.mainTexture.width != stickerSprite.CurrentSprite.material.mainTexture.width || 
			grandPrizeSprite.CurrentSprite.material.mainTexture.height != stickerSprite.CurrentSprite.material.mainTexture.height);
		
		if (createNewStickerTexture)
		{
			Destroy(grandPrizeTexture);
			Destroy(secondPrizeTexture);
			grandPrizeTexture = new Texture2D(
				grandPrizeSprite.CurrentSprite.material.mainTexture.width, grandPrizeSprite.CurrentSprite.material.mainTexture.height);
			
			secondPrizeTexture = new Texture2D(
				secondPrizeSprite.CurrentSprite.material.mainTexture.width, secondPrizeSprite.CurrentSprite.material.mainTexture.height);
				
			Color[] 	pixels;
			
			// GRAND PRIZE
			pixels = 
				(grandPrizeSprite.CurrentSprite.material.mainTexture as Texture2D).GetPixels(
				(int)Mathf.Ceil(grandPrizeSprite.CurrentSprite.material.mainTextureOffset.x * grandPrizeTexture.width), 
				(int)Mathf.Ceil(grandPrizeSprite.CurrentSprite.material.mainTextureOffset.y * grandPrizeTexture.height), 
				(int)Mathf.Ceil(grandPrizeSprite.CurrentSprite.material.mainTextureScale.x * grandPrizeTexture.width), 
				(int)Mathf.Ceil(grandPrizeSprite.CurrentSprite.material.mainTextureScale.y * grandPrizeTexture.height)
				);
			grandPrizeTexture.SetPixels(pixels);
			
			Color[] 	grandStickerPixels = 					
				(stickerSprite.CurrentSprite.material.mainTexture as Texture2D).GetPixels(
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureOffset.x * grandPrizeTexture.width), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureOffset.y * grandPrizeTexture.height), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureScale.x * grandPrizeTexture.width), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureScale.y * grandPrizeTexture.height)
				);
				
			// Sticker pixels with any alpha replace the prize pixel at the same position; fully
			// transparent sticker pixels leave the prize showing.
			for (int count = 0; count < pixels.Length; ++count)
			{
				if (grandStickerPixels[count].a > 0.0f)
				{
					pixels[count] = grandStickerPixels[count];
				}
			}

			Vector2 newScale = grandPrizeTextureSize;
			// The block's pixel count over the whole texture's: a block the size of the texture
			// gives factor 1, and a smaller block its share.
			newScale.x *= (float)pixels.Length / grandPrizeTexture.GetPixels().Length;
			newScale.y *= (float)pixels.Length / grandPrizeTexture.GetPixels().Length;

			grandPrizeTexture.SetPixels(pixels);
			grandPrizeTexture.Apply();
			
			grandPrizeSprite.renderer.material.mainTexture = grandPrizeTexture;
			
			grandPrizeSprite.renderer.material.mainTextureScale = Vector2.one;
			grandPrizeSprite.renderer.material.mainTextureOffset = Vector2.zero;
			grandPrizeSprite.scale = newScale;
			
			// The composited sprite stays hidden until something turns its renderer back on.
			grandPrizeSprite.renderer.enabled = false;

			// SECOND PRIZE
			pixels = 
				(secondPrizeSprite.CurrentSprite.material.mainTexture as Texture2D).GetPixels(
				(int)Mathf.Ceil(secondPrizeSprite.CurrentSprite.material.mainTextureOffset.x * secondPrizeTexture.width), 
				(int)Mathf.Ceil(secondPrizeSprite.CurrentSprite.material.mainTextureOffset.y * secondPrizeTexture.height), 
				(int)Mathf.Ceil(secondPrizeSprite.CurrentSprite.material.mainTextureScale.x * secondPrizeTexture.width), 
				(int)Mathf.Ceil(secondPrizeSprite.CurrentSprite.material.mainTextureScale.y * secondPrizeTexture.height)
				);
			secondPrizeTexture.SetPixels(pixels);
			
			Color[] 	secondStickerPixels = 					
				(stickerSprite.CurrentSprite.material.mainTexture as Texture2D).GetPixels(
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureOffset.x * secondPrizeTexture.width), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureOffset.y * secondPrizeTexture.height), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureScale.x * secondPrizeTexture.width), 
				(int)Mathf.Ceil(stickerSprite.CurrentSprite.material.mainTextureScale.y * secondPrizeTexture.height)
				);
				
			for (int count = 0; count < pixels.Length; ++count)
			{
				if (secondStickerPixels[count].a > 0.0f)
				{
					pixels[count] = secondStickerPixels[count];
				}
			}
				
			newScale = secondPrizeTextureSize;
			newScale.x *= (float)pixels.Length / secondPrizeTexture.GetPixels().Length;
			newScale.y *= (float)pixels.Length / secondPrizeTexture.GetPixels().Length;
			
			secondPrizeTexture.SetPixels(pixels);
			secondPrizeTexture.Apply();
			
			secondPrizeSprite.renderer.material.mainTexture = secondPrizeTexture;

			secondPrizeSprite.scale = newScale;
			secondPrizeSprite.renderer.material.mainTextureOffset = Vector2.zero;
			secondPrizeSprite.renderer.material.mainTextureScale = Vector2.one;

			secondPrizeSprite.renderer.enabled = false;
		}
		
		// The grand prize goes under a random pad, and the prize row at the same index records
		// slot 0's reward and count.
		int prizeIndex = Random.Range(0, scratchPads.Length);
		// Prize sprite names are the reward id followed by an underscore.
		scratchPads[prizeIndex].SetPrizeSprite(allScratchSlots[0].rewardID + "_");
		
		int prizeAmount = allScratchSlots[0].count;

		prizeRows[0].rewardID = allScratchSlots[0].rewardID;
		prizeRows[0].prizeIndex = 0;
		prizeRows[0].rewardAmount = prizeAmount;
		scratchPads[prizeIndex].SetPrizeAmount(prizeAmount);
		scratchPadReward[scratchPads[prizeIndex]] = 0;
		
		// The renderer's material is pointed back at the sprite's texture with the full UV range,
		// before the reward's window is cut out of it.
		grandPrizeSprite.renderer.material.mainTexture = grandPrizeSprite.CurrentSprite.material.mainTexture;
		grandPrizeSprite.renderer.material.mainTextureScale = new Vector2(1, 1);
		grandPrizeSprite.renderer.material.mainTextureOffset = new Vector2(0, 0);
		
		string rewardSpriteName = ScratchCardDatabase.GetMainSpriteNameForReward(allScratchSlots[0].rewardID);
		SpriteState rewardSpriteAnim = ScratchCardDatabase.spriteStates[rewardSpriteName];
		
		CSpriteFrame rewardSpriteFrame = rewardSpriteAnim.frameInfo;
		
		Rect rewardRect = rewardSpriteFrame.uvs;
		
		// With the UV scale just set to 1, this is one over the texel size. A texel size of 1024
		// and a reward rect 64 wide give a UV width of 64/1024 = 0.0625.
		Vector2 scaleBy = new Vector2(grandPrizeSprite.renderer.material.mainTextureScale.x / grandPrizeTextureSize.x, 
			grandPrizeSprite.renderer.material.mainTextureScale.y / grandPrizeTextureSize.y);	
		
		grandPrizeSprite.renderer.material.mainTextureScale = Vector2.zero;
			
		grandPrizeSprite.renderer.material.mainTextureScale = new Vector2(scaleBy.x * rewardRect.width, scaleBy.y * rewardRect.height);
		// The offset is the rect's bottom left corner.
		grandPrizeSprite.renderer.material.mainTextureOffset = new Vector2(scaleBy.x * rewardRect.x, scaleBy.y * rewardRect.y);	

		// Second Prize
		int rewardIndex = GetRandomReward(false, allScratchSlots.Length);
		
		prizeAmount = allScratchSlots[rewardIndex].count;
		
		int secondPrizeIndex = Random.Range(0, scratchPads.Length);
		
		// Re-rolls until the second prize lands on a different pad, so this needs at least two
		// pads to ever end.
		while (prizeIndex == secondPrizeIndex)
		{
			secondPrizeIndex = Random.Range(0, scratchPads.Length);
		}
	
		scratchPads[secondPrizeIndex].SetPrizeSprite(allScratchSlots[rewardIndex].rewardID + "_");
		scratchPads[secondPrizeIndex].SetPrizeAmount(prizeAmount);

		prizeRows[rewardIndex].rewardID = allScratchSlots[rewardIndex].rewardID;
		prizeRows[rewardIndex].prizeIndex = rewardIndex;
		prizeRows[rewardIndex].rewardAmount = prizeAmount;
		scratchPadReward[scratchPads[secondPrizeIndex]] = rewardIndex;
		
		rewardSpriteName = ScratchCardDatabase.GetMainSpriteNameForReward(allScratchSlots[rewardIndex].rewardID);
		rewardSpriteAnim = ScratchCardDatabase.spriteStates[rewardSpriteName];
		
		rewardSpriteFrame = rewardSpriteAnim.frameInfo;
		
		rewardRect = rewardSpriteFrame.uvs;
		
		// The UV window is cut from the second reward's own rect.
		secondPrizeSprite.renderer.material.mainTextureScale = new Vector2(scaleBy.x * rewardRect.width, scaleBy.y * rewardRect.height);
		secondPrizeSprite.renderer.material.mainTextureOffset = new Vector2(scaleBy.x * rewardRect.x, scaleBy.y * rewardRect.y);	

		// Scales the sprite so the reward's frame covers 50 units; a frame 25 wide gives scale 2.
		secondPrizeSprite.scale = new Vector2(50.0f / rewardRect.width, 50.0f / rewardRect.height);
		
		// The prize texts on the chosen pads take their rotation and scale from pad 0's and pad
		// 1's texts.
		GHSpriteText prizeText = scratchPads[prizeIndex].prizeAmount;
		prizeText.transform.rotation = scratchPads[0].prizeAmount.transform.rotation;
		prizeText.transform.localScale = scratchPads[0].prizeAmount.transform.localScale;
		
		GHSpriteText secondPrizeText = scratchPads[secondPrizeIndex].prizeAmount;
		secondPrizeText.transform.rotation = scratchPads[1].prizeAmount.transform.rotation;
		secondPrizeText.transform.localScale = scratchPads[1].prizeAmount.transform.localScale;
		
		ShowHighlight(false);
	}
	
	/// <summary>
	/// Works only while no scratcher is moving. The particle effect restarts at the target
	/// highlight, pad 0 meaning the grand prize and any other value the second prize. The other
	/// highlight shrinks out and the target shrinks in.
	/// </summary>
	private void MoveHighlightToPad(int iPadNum)
	{
		if (scratcherScriptInMotion == null)
		{	
			{
				tk2dSprite targetHighlightSprite = iPadNum == 0 ? grandPrizeHighlight : secondPrizeHighlight;
				
				highlightPS.particleSystem.Clear();
				
				highlightPS.particleSystem.Play();
				highlightPS.particleSystem.enableEmission = true;
				
				highlightPS.transform.position = targetHighlightSprite.gameObject.transform.position;
				
				iTween.MoveTo(highlightPS,
					targetHighlightSprite.transform.position, 2);
			}
			
			{		
				tk2dSprite otherHighlightSprite = iPadNum == 0 ? secondPrizeHighlight : grandPrizeHighlight;
				
				otherHighlightSprite.animation.Play("MoveAndShrinkOut");
			}
			
			tk2dSprite targetSprite = iPadNum == 0 ? grandPrizeHighlight : secondPrizeHighlight;
			
			targetSprite.animation.Play("MoveAndShrinkIn");
		}
	}
	
	void MoveHighlightToPad( ScratcherScript iScratcherScript )
	{
		// This overload ignores which pad is given and only shows the highlights once
		// scratchPasses exceeds 10.
		ShowHighlight(scratchPasses > 10);
	}	
		
	private void ShowHighlight(bool iShow)
	{
		// The chained assignment sets the particle emission and the grand highlight's visibility
		// to the same value.
		grandPrizeHighlight.renderer.enabled = highlightPS.particleSystem.enableEmission = iShow;
		secondPrizeHighlight.renderer.enabled = iShow;
	}
	
	private void ShowRewardPS(bool iShow)
	{
		// Live particles are cleared first, so turning emission off also removes what is already
		// on screen.
		rewardPS.particleSystem.Clear();
		rewardPS.particleSystem.enableEmission = iShow;
		
		if (iShow)
		{
			rewardPS.particleSystem.Play();
		}
	}
	
	public void StartScratching()
	{
		scratchingCard = true;
		isHighChanceCard = false;
	}
	
	/// <summary>
	/// Each fully scratched pad either fades its prize or, once the limit is reached, starts the
	/// payout. It then either reveals the grand prize on the other pads or sets up the next pass.
	/// </summary>
	private void FullyScratchedPad(ScratcherScript iScratchScript)
	{
		beingScratched.Remove(iScratchScript);
		
		// Pad 0 maps to the grand prize highlight, and any other pad to the second prize
		// highlight.
		MoveHighlightToPad(scratchPads[0] == iScratchScript ? 0 : 1);
		
		if (++fullyScratchedPads == maxScratchesAllowed)
		{
			ShowRewardPS(true);
				
			iTween.MoveTo(rewardPS, rewardAnimationEndPoint.transform.position, 20);
				
			{
				// The completion callbacks are cleared so pads finishing later cannot start a
				// second payout.
				scratchPads[0].fullyScratchedCallback = null;
				scratchPads[1].fullyScratchedCallback = null;
			}
				
			// The integer Random.Range(0, 1) always returns 0, so at exactly 10 passes the grand
			// prize row is paid; otherwise the pad's mapped row is paid.
			int selectedScratchpad = scratchPasses == 10 ?  Random.Range(0, 1) : scratchPadReward[iScratchScript];

			SoundManager.PlaySound(SoundEnum.SuperReward, rewardAnimationEndPoint, true);
				
			if (selectedScratchpad == 0)
			{
				grandPrizeHighlight.animation.Play("SpinAndShrinkAndFadeOut");
			}
			else
			{
				secondPrizeHighlight.animation.Play("SpinAndShrinkAndFadeOut");
			}
	
			rewardPS.animation.Play("RotateOut");
			
			// RewardUser, which pays out and fires scratchCardFinishedCallback, is only reached
			// through this timer. The won prize flies from the pad just scratched.
			ScratchPrizeRowScript wonRow = prizeRows[selectedScratchpad];
			Timing.instance.AddTimer(3, () => RewardUser(wonRow));
			Timing.instance.AddTimer(0.1f, () => StartCoroutine(Co_AnimateRewardSpriteToDestination(rotateDuration, iScratchScript.gameObject)));
			
			// From 10 passes on, every other pad shows the grand prize and stops reporting. Below
			// that, unassigned rewards are filled in, all pads become pickable again, and the next
			// pad is chosen after a delay.
			if (scratchPasses >= 10)
			{
				for (int count = 0; count < scratchPads.Length; ++count)
				{
					if (count != selectedScratchpad)
					{
						scratchPads[count].fullyScratchedCallback = null;
						scratchPads[count].ShowGrandPrize();
					}
				}
			}
			else
			{
				for (int count = 0; count < scratchPads.Length; ++count)
				{
					if (scratchPadReward[scratchPads[count]] == -1)
					{
						scratchPadReward[scratchPads[count]] = Random.Range(3, 7);
					}
				}
				
				notYetScratchedList = new ArrayList(scratchPadReward.Keys);
				
				beingScratched.Clear();
				
				Timing.instance.AddTimer(rotateDuration * 1.2f, GetNextRandomCard);
			}
		}
		else
		{	
			// Below the limit, the scratched pad's coin is hidden.
			iScratchScript.coinGameObject.renderer.enabled = false;
			
			bool normalReward = true;
			
			// When scratching a single pad, another pad that shares this pad's reward value turns
			// off the normal reward particles and sound.
			if (isScratchingOnePad)
			{
				for (int count = 0; count < scratchPadReward.Keys.Count; ++count)
				{
					if (scratchPads[count] != iScratchScript && scratchPadReward[scratchPads[count]] == scratchPadReward[iScratchScript])
					{
						normalReward = false;
						break;
					}
				}
			}
				
			if (normalReward)
			{
				normalRewardPS.transform.position = iScratchScript.transform.position;
				normalRewardPS.particleSystem.enableEmission = true;
				normalRewardPS.particleSystem.Play();
					
				SoundManager.PlaySound(SoundEnum.WeaponGrabbed, gameObject, true);
			}

			// The prize sprite fades to 0.55, or to 0.45 on a hidden-grand-prize card.
			float fadeToAmount = 0.55f;
			
			if (ScratchCardDatabase.IsHiddenGrandPrizeCard(GameModel.instance.playerModel.playerInfo.scratchCardCurrentCurrency))
			{
				fadeToAmount = 0.45f;	
			}
			
			Timing.instance.AddTimer(0.1f, () => StartCoroutine(Co_FadeScratchPadSpriteTo(1.0f, iScratchScript.prizeSprite, fadeToAmount)));
			
			// In single-pad mode the callback is kept, so the same pad can report again.
			if (!isScratchingOnePad)
			{
				iScratchScript.fullyScratchedCallback = null;
			}
		}
	}
	
	private void FirstScratchCallback(ScratcherScript iScratchScript)
	{
		beingScratched.Remove(iScratchScript);
	}
	
	/// <summary>
	/// Pays the row's reward and puts every pad's prize sprite back to its base frame. It then
	/// counts the card in the save, handles the giveaway threshold, and tells any listener the card
	/// is done.
	/// </summary>
	private void RewardUser(ScratchPrizeRowScript iPrizeRowScript)
	{
		PlayerInfo player = GameModel.instance.playerModel.playerInfo;
		GameModel.instance.playerModel.AddReward(iPrizeRowScript.rewardID, iPrizeRowScript.rewardAmount, IncomeType.SCRATCH_CARD);
		
		foreach (ScratcherScript scratchPad in scratchPads)
		{
			SpriteState spriteAnimation = 
				ScratchCardDatabase.spriteStates[scratchPad.prizeSprite.CurrentSprite.name];
			
			scratchPad.prizeSprite.SetSprite(spriteAnimation.name);
		}
		
		player.scratchCardCurrentCurrency += 1;
		player.IncrementScratchCardDoneCount();
		GameModel.instance.objectiveModel.AddToScratchObjectives(ObjectiveID.SCRATCH_CARDS);
		
		// Once the total reaches the giveaway threshold, analytics are logged and the threshold
		// moves forward by an amount drawn from the configured giveaway range.
		if (player.scratchCardDoneCount >= player.giveawayCardsNeeded)
		{
			StatsModel.instance.LogEvent("ENTERED_CATEGORY_SCRATCH_CARDS");
			
			StatsModel.instance.LogEvent("ACCURATE_SCRATCH_CARD_SCRATCHED TOTAL_SCRATCH_CARDS=" + player.scratchCardDoneCount);
			
			player.giveawayCardsNeeded += Random.Range(
				GameModel.instance.serverVars.giveawayScratchCardCountMin, 
				GameModel.instance.serverVars.giveawayScratchCardCountMax
				);
		}
			
		// The callback is optional, so it is checked for null before it is called.
		if (scratchCardFinishedCallback != null)
		{
			scratchCardFinishedCallback(this);
		}
		
		scratchingCard = false;
	}
	
	private void RewardAnimationComplete(EZAnimation iAnim)
	{
		// Hides the whole card once its reward animation has ended.
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Stops the burst effects and moves the reward effect to its end point, then picks the next
	/// pad, resets the other pads, and highlights the chosen one.
	/// </summary>
	private void GetNextRandomCard()
	{
		lameBurstPS.GetComponent<ParticleSystem>().enableEmission = false;
		burstPS.GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(rewardPS, rewardAnimationEndPoint.transform.position, 20);
		iTween.PunchScale(rewardPS, new Vector3(0, -2.0f, 0), 1.0f);
		
		// With no card currency, the card becomes a high-chance card. At exactly 10 passes pad 1
		// is chosen; otherwise pad 1 is chosen if its reward is still -1, else pad 0.
		if (GameModel.instance.playerModel.playerInfo.scratchCardCurrentCurrency == 0)
		{
			currentScratcher = scratchPasses == 10 ? scratchPads[1] : scratchPads[scratchPadReward[scratchPads[1]] == -1 ? 1 : 0];
						
			isHighChanceCard = true;
			
			for (int count = 0; count < scratchPads.Length; ++count)
			{
				if (count != (scratchPads[1] == currentScratcher ? 1 : 0))
				{
					scratchPads[count].ResetScratch();
				}
			}
				
			for (int count = 0; count < scratchPads.Length; ++count)
			{
				if (scratchPadReward[scratchPads[count]] == -1)
				{
					scratchPadReward[scratchPads[count]] = Random.Range(3, 7);
				}
			}
		}
		else
		{
			// Random.Range(1, n + 1) gives 1 to n. The result indexes scratchPads by position, so
			// notYetScratchedList only supplies the count here.
			int randomScratchCard = Random.Range(1, notYetScratchedList.Count + 1);
			
			if (scratchPasses >= 10)
			{
				// From 10 passes on, pad 0 is chosen while it is still unpicked, otherwise pad 1.
				currentScratcher = scratchPads[notYetScratchedList.Contains(scratchPads[0]) ? 0 : 1];
			}
			else
			{
				currentScratcher = scratchPads[randomScratchCard - 1];
					
				for (int count = 0; count < scratchPads.Length; ++count)
				{
					if (scratchPadReward[scratchPads[count]] == -1)
					{
						scratchPadReward[scratchPads[count]] = Random.Range(3, 7);
					}
				}
					
				for (int count = 0; count < scratchPads.Length; ++count)
				{
					if (count != randomScratchCard - 1)
					{
						scratchPads[count].ResetScratch();
					}
				}
			}
		}
		
		// The pass count restarts for the new pad, which leaves the unpicked list, gets the
		// highlight and joins the pads being scratched.
		scratchPasses = 0;
		notYetScratchedList.Remove(currentScratcher);
		MoveHighlightToPad(currentScratcher);
		
		beingScratched.Add(currentScratcher);
	}
	
	/// <summary>
	/// A slot for the second prize, drawn by the slots' weights; the grand prize's slot 0 only when
	/// asked for.
	/// </summary>
	private int GetRandomReward(bool iIncludeGrandPrize, int iSlotCount)
	{
		float[] weights = new float[iSlotCount];
		System.Array.Copy(scratchSlotWeightsArray, weights, iSlotCount);
		if (!iIncludeGrandPrize)
			weights[0] = 0;
		return GHTool.GetWeightedRandomIndex(weights);
	}

	/// <summary>
	/// Fades the sprite's opacity to the given one over the duration.
	/// </summary>
	private IEnumerator Co_FadeScratchPadSpriteTo(float iDuration, tk2dSprite iSprite, float iOpacity)
	{
		Color from = iSprite.color;
		Color to = new Color(from.r, from.g, from.b, iOpacity);
		for (float time = 0; time < iDuration; time += Time.deltaTime)
		{
			iSprite.color = Color.Lerp(from, to, time / iDuration);
			yield return null;
		}
		iSprite.color = to;
	}

	/// <summary>
	/// The won prize spins on its way from the pad to the reward point, then the card is put away.
	/// </summary>
	private IEnumerator Co_AnimateRewardSpriteToDestination(float iDuration, GameObject iPad)
	{
		Transform prize = iPad.GetComponent<ScratcherScript>().prizeSprite.transform;
		Vector3 start = prize.position;
		Quaternion rotation = prize.rotation;
		for (float time = 0; time < iDuration; time += Time.deltaTime)
		{
			prize.position = Vector3.Lerp(start, rewardAnimationEndPoint.transform.position, time / iDuration);
			prize.rotation = Quaternion.Euler(0, 0, 360f * rotateFreq * time / iDuration);
			yield return null;
		}
		prize.position = start;
		prize.rotation = rotation;
		RewardAnimationComplete(null);
	}

	private void DoTestCollectNextPrize()
	{
	}
	
	private void UpdateDropChanceArray()
	{
	}
}
