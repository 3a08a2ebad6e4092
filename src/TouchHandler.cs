using UnityEngine;

/// <summary>
/// The game's touches on the playfield: reads the first finger from Input, finds what it touches
/// with a ray from the game camera, and hands its start, moves and end to the selected weapon
/// through WeaponManagerHandler.WeaponAction, in world points on the boss's plane. A touch that
/// begins on a stage drop collects it; one on a draggable object drags it, one on a stage object
/// goes to that object instead of the weapon. Touches are ignored while a menu, a panel or a dialog
/// covers the playfield, and while the game is paused.
/// </summary>
public class TouchHandler : MonoBehaviour
{
	public WeaponManagerHandler weaponManagerHandler;
	/// <summary>
	/// The depth of the plane the boss and the weapons move in.
	/// </summary>
	public float playfieldZ;

	private GameObject touchedGO;
	private Vector3 beganPos;
	private bool isTouching;
	private DraggableObject touchedDraggable;
	private StageObjectScript touchedStageObject;
	/// <summary>
	/// The panels that cover the playfield while they are open.
	/// </summary>
	private static readonly System.Type[] blockingPanels = { typeof(OptionPanelScript), typeof(ObjectivePanelScript), typeof(ScratchCardControllerPanelScript),
		typeof(LevelUpPanelScript), typeof(NewBossPanelScript), typeof(FundingPanelScript), typeof(LockedCustomizationPanelScript) };

	void Update()
	{
		if ( Input.touchCount == 0 || Camera.main == null )
			return;
		Touch touch = Input.GetTouch(0);
		if ( touch.phase == TouchPhase.Stationary )
			return;
		if ( touch.phase == TouchPhase.Began )
		{
			if ( HUD.isMainMenuOpen || HUD.isWeaponCustomizationMenuOpen || HUD.isBossCustomizationMenuOpen || GameModel.isPaused
				|| PanelModel.isShowingPanel || System.Array.Exists(blockingPanels, type => FindObjectOfType(type) != null) )
				return;
			beganPos = WorldPoint(touch.position, out touchedGO);
			StageDropItemScript drop = touchedGO != null ? touchedGO.GetComponentInParent<StageDropItemScript>() : null;
			if ( drop != null )
			{
				drop.TouchBegan(beganPos);
				return;
			}
			isTouching = true;
			touchedDraggable = touchedGO != null ? touchedGO.GetComponentInParent<DraggableObject>() : null;
			if ( touchedDraggable != null && !touchedDraggable.isDraggable )
				touchedDraggable = null;
			touchedStageObject = touchedGO != null ? touchedGO.GetComponentInParent<StageObjectScript>() : null;
			if ( touchedDraggable != null )
				touchedDraggable.touchBegan(beganPos);
			else
				Route(touchedGO, beganPos, TouchType.Began);
			return;
		}
		if ( !isTouching )
			return;
		GameObject currentGO;
		Vector3 currentPos = WorldPoint(touch.position, out currentGO);
		if ( touch.phase == TouchPhase.Moved )
		{
			if ( touchedDraggable != null )
				touchedDraggable.touchMoved(currentPos);
			else
				Route(currentGO, currentPos, TouchType.Moved);
		}
		else
		{
			isTouching = false;
			if ( touchedDraggable != null )
				touchedDraggable.touchEnded(currentPos);
			else
				Route(touchedGO, currentPos, TouchType.Ended);
		}
	}

	/// <summary>
	/// The stage object the touch began on takes it, or else the selected weapon.
	/// </summary>
	private void Route(GameObject iTouchedGO, Vector3 iCurrentPos, TouchType iTouchType)
	{
		if ( touchedStageObject != null )
			touchedStageObject.TouchAction(iTouchedGO, beganPos, iCurrentPos, iTouchType);
		else
			weaponManagerHandler.WeaponAction(iTouchedGO, beganPos, iCurrentPos, iTouchType);
	}

	/// <summary>
	/// The point on the playfield under that screen point, and the object the ray meets first there.
	/// </summary>
	private Vector3 WorldPoint(Vector2 iScreenPos, out GameObject oTouchedGO)
	{
		Ray ray = Camera.main.ScreenPointToRay(iScreenPos);
		RaycastHit hit;
		oTouchedGO = Physics.Raycast(ray, out hit) ? hit.collider.gameObject : null;
		Vector3 point = ray.origin;
		point.z = playfieldZ;
		return point;
	}
}
