/*
 * A grenade with three fuse sprites, found by child path at start. Each sprite loops its frames
 * forever, starting after its own random delay. While the grenade is READY, every sprite is tinted
 * grey after each frame's update.
 */
using UnityEngine;
using System.Collections;

public class DynamiteWeaponScript : GrenadeWeaponScript
{
	public GameObject sparks;
	public tk2dSprite[] fuse;

	protected override void Start()
	{
		base.Start();
		
		fuse = new tk2dSprite[3];
		
		fuse[0] = transform.FindChild("TintedGraphics/Fuse").GetComponent<tk2dSprite>();
		fuse[1] = transform.FindChild("TintedGraphics/Fuse_01").GetComponent<tk2dSprite>();
		fuse[2] = transform.FindChild("TintedGraphics/Fuse_02").GetComponent<tk2dSprite>();
		
		// Only the first fuse is checked. RunSpriteAnim skips any of the others that is null.
		if (fuse[0] != null)
		{
			for (int i = 0; i < fuse.Length; ++i)
			{
				// Do the initial Fuse Sparkling here
				float randomWait = Random.Range(0, 300);
				// Random.Range with ints returns 0 to 299. Each fuse therefore waits 0 to 2.99
				// seconds, which keeps the three out of step.
				StartCoroutine(RunSpriteAnim(fuse[i], 1, 4, 0.5f, randomWait / 100.0f));
			}
		}
	}
	
	protected void LateUpdate()
	{
		if (currentState == STATE.READY && fuse[0] != null)
		{
			// The fuse is tinted grey while it burns.
			Color spriteColor = new Color(0.5f, 0.5f, 0.5f);
			
			foreach (tk2dSprite t in fuse)
				t.color = spriteColor;
		}
	}
	
	private IEnumerator RunSpriteAnim(tk2dSprite t, int first, int last, float period, float tDelay)
	{		
		if (t == null)
			yield break;
		
		t.SetSprite(first);
		
		yield return new WaitForSeconds(tDelay);
		
		if (first < last)
		{
			while(true)
			{
				for (int i = first; i <= last; ++i)
				{
					t.SetSprite(i);
					// Each frame lasts period divided by the frame span, scaled by 0.2 to 0.8.
					// With frames 1 to 4 and a period of 0.5, that is about 0.033 to 0.133
					// seconds.
					yield return new WaitForSeconds((period / (last - first)) * Random.Range(0.2f, 0.8f));
				}
			}
		}
		else
		{
			while(true)
			{
				for (int i = first; i >= last; --i)
				{
					t.SetSprite(i);
					yield return new WaitForSeconds((period / (first - last)) * Random.Range(0.2f, 0.8f));
				}
			}
		}
	}
}
