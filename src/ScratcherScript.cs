/*
 * One scratchable pad. Start copies the prize texture so scratching edits a private copy rather
 * than the shared texture. SetPixelToClear turns a UV point into a 3×3 pixel block and sets the
 * alpha of any visible pixels in it to zero. Update uploads the texture at most once per frame,
 * and only when something changed. ResetScratch swaps in a fresh copy, and ShowGrandPrize makes
 * the whole texture partly see-through. The public delegates let the owning card decide whether
 * scratching is allowed and hear about the first and final scratch.
 */
using UnityEngine;

public class ScratcherScript : MonoBehaviour
{
	private Material 	scratchMat;
	private int			initialPixelCount;
	
	public Camera		viewCamera;
	
	private Texture2D 	tex;
	
	public tk2dSprite	bgSprite;
	public tk2dSprite	prizeSprite;
	public GHSpriteText	prizeAmount;
	public GameObject	coinGameObject;
	/// <summary>
	/// The scratch particles and the scratcher sprite that moves over the pad.
	/// </summary>
	public GameObject	scratchEffectPS;
	public tk2dSprite	scratcherSprite;
	
	private RewardID	prizeId;
	
	/// <summary>
	/// Lowered by one for each pixel whose alpha is cleared, so it falls below zero as scratching
	/// goes on. ShowGrandPrize sets it to 50 and ResetScratch to 0.
	/// </summary>
	private float		percentErased = 0;
	
	private bool 		doneScratching = false;
	
    public delegate void FullyScratchedCallback( ScratcherScript iScratchScript );
   	public FullyScratchedCallback 	fullyScratchedCallback;
   	
   	public delegate bool CanIScratch( ScratcherScript iScratchScript );
	public CanIScratch				canIScratch;
	
	public delegate void FirstScratchCallback( ScratcherScript iScratchScript );
	public FirstScratchCallback		firstScratchCallback;

	private bool	canScratch = false;
	
	private Texture2D	originalTexture;
	/// <summary>
	/// Set when pixels change and cleared by Update after a single Apply, so many clears in one
	/// frame cost one upload.
	/// </summary>
	private bool		needToApply;
	private float		colliderDiameter;
	private float		scale;

	/// <summary>
	/// The share of the cover's pixels that, once cleared, makes the pad fully scratched.
	/// </summary>
	private const float	SCRATCHED_SHARE = 0.5f;
	
    //---------------------------------------------------------------------------------------------------
    void Start()
    {
		scratchMat = new Material(Shader.Find("Custom/ScratchCardScratch"));

		// The scratch material's clear stroke width is fixed at 42.
		scratchMat.SetFloat("_ClearStrokeWidth", 42.0f);

		initialPixelCount = (int)((prizeSprite.CurrentSprite.material.mainTexture.width) * 
			(prizeSprite.CurrentSprite.material.mainTexture.height));
		
		// The sprite's material is given the copy, so every later pixel edit lands on the copy and
		// not on the source texture.
		originalTexture = prizeSprite.CurrentSprite.material.mainTexture as Texture2D;
		Texture2D copiedTexture = new Texture2D(originalTexture.width, originalTexture.height);
		copiedTexture.SetPixels(originalTexture.GetPixels());
		copiedTexture.Apply();
		
		prizeSprite.CurrentSprite.material.mainTexture = copiedTexture;
		
		tex = copiedTexture;
		
		// Diameter 14 on HD devices, 7 on others.
		colliderDiameter = GameModel.IsHDDevice() ? 14.0f : 7.0f;
    }

    //---------------------------------------------------------------------------------------------------
	public void SetPrizeSprite(string iSprite)
	{
		// The reward id is looked up from the same string used as the sprite name, less its
		// trailing underscore. A pad given its prize can be scratched.
		prizeId = (RewardID)System.Enum.Parse(typeof(RewardID), iSprite.TrimEnd('_'));
		canScratch = true;
		
		prizeSprite.SetSprite(iSprite);
		bgSprite.SetSprite("ScratchBG");
		
		// UV width of one texel of the current sprite, used to turn pixel sizes into UV sizes.
		scale = prizeSprite.CurrentSprite.material.mainTextureScale.x / tex.width;
	}
	
	public void SetPrizeAmount(int iAmount)
	{
		prizeAmount.text = iAmount.ToString();
	}
	
	public void ShowGrandPrize()
	{
		Debug.Log("### ShowGrandPrize");
		canScratch = false;
		
		percentErased = 50.0f;
		
		Color[] grandPrizeColors = tex.GetPixels();
		
		for (int count = 0; count < grandPrizeColors.Length; ++count)
		{
			// Every pixel gets alpha 50/255, about 0.2, whatever it held before; scratching is
			// switched off first.
			grandPrizeColors[count].a = 50.0f / 255.0f;
		}
		
		tex.SetPixels(grandPrizeColors);
		// Apply(false) uploads the pixels without rebuilding mipmaps.
		tex.Apply(false);
	}
	
	public void ResetScratch()
	{
		canScratch = false;
		doneScratching = false;
		// Copies the untouched texture kept from Start, then points both the material and tex at
		// the new copy; the previous copy is destroyed.
		Texture2D copiedTexture = new Texture2D(originalTexture.width, originalTexture.height);
		copiedTexture.SetPixels(originalTexture.GetPixels());
		copiedTexture.Apply();
		
		prizeSprite.CurrentSprite.material.mainTexture = copiedTexture;
		
		Destroy(tex);
		tex = copiedTexture;

		percentErased = 0;
	}
	
	private void SetPixelToClear(float iX, float iY)
	{
		if (null != tex)
		{
			// UV to pixel: ((u − offset) / scale × width) − 1 is the block's corner, so the 3×3
			// block is centred on the touched pixel. For example, u 0.625, offset 0.5, scale 0.25
			// and width 512 give 256 − 1 = 255, covering x 255 to 257. At the texture's edges the
			// block is kept inside it.
			Color[] pixel = tex.GetPixels(
				Mathf.Clamp((int)((iX - prizeSprite.CurrentSprite.material.mainTextureOffset.x) / prizeSprite.CurrentSprite.material.mainTextureScale.x * tex.width) - 1, 0, tex.width - 3), 
				Mathf.Clamp((int)((iY - prizeSprite.CurrentSprite.material.mainTextureOffset.y) / prizeSprite.CurrentSprite.material.mainTextureScale.y * tex.height) - 1, 0, tex.height - 3), 
				3, 3);

			// An empty block means nothing can be cleared, so the pending upload is dropped.
			if (pixel.Length == 0)
			{
				needToApply = false;
				return;
			}
			
			for (var count = 0; count < pixel.Length; ++count)
			{
				// Only pixels that still have alpha are counted, so scratching the same spot again
				// does not lower percentErased a second time.
				if (pixel[count].a > 0)
				{
					pixel[count].a = 0;
					
					--percentErased;
			           
					needToApply = true;
				}			
			}
			
			tex.SetPixels(
				Mathf.Clamp((int)((iX - prizeSprite.CurrentSprite.material.mainTextureOffset.x) / prizeSprite.CurrentSprite.material.mainTextureScale.x * tex.width) - 1, 0, tex.width - 3), 
				Mathf.Clamp((int)((iY - prizeSprite.CurrentSprite.material.mainTextureOffset.y) / prizeSprite.CurrentSprite.material.mainTextureScale.y * tex.height) - 1, 0, tex.height - 3), 
				3, 3, pixel);
		};
	}
	
    //---------------------------------------------------------------------------------------------------
	private void Update()
	{
		// A finger over the pad clears the cover under it. The first cleared pixels and a cover
		// cleared enough are reported once.
		if (canScratch && !doneScratching && (canIScratch == null || canIScratch(this)))
		{
			foreach (Touch touch in Input.touches)
			{
				RaycastHit hit;
				if (collider.Raycast(viewCamera.ScreenPointToRay(touch.position), out hit, viewCamera.farClipPlane))
				{
					float erasedBefore = percentErased;
					SetPixelToClear(hit.textureCoord.x, hit.textureCoord.y);
					if (erasedBefore == 0 && percentErased < 0 && firstScratchCallback != null)
						firstScratchCallback(this);
				}
			}

			if (percentErased <= -SCRATCHED_SHARE * initialPixelCount)
			{
				doneScratching = true;
				if (fullyScratchedCallback != null)
					fullyScratchedCallback(this);
			}
		}

		if (needToApply && null != tex)
		{
			tex.Apply(false);
			needToApply = false;
		}
	}
}
