/*
 * Drives an orthographic camera. Each frame it re-finds a lost boss and follows the boss's head,
 * or a zoom's target, with damped, speed-capped steps held inside the stage bounds, moving the
 * parallax layers by the same amount. It then runs the zoom phases and the border fade and adds a
 * decaying random shake. basePosition holds the unshaken position and transform.position is
 * rewritten from it every frame. Any other move of this transform is therefore lost. Stage
 * settings come from the scene's CameraFollowScript at Start and on every stage change. Blood and
 * other remains are pinned to the view just past the near plane.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Camera mainCamera;

    /// <summary>
    /// Measured against the boss bounds even while a zoom target is being followed.
    /// </summary>
    protected bool isBossInBounds;
    protected BossScript boss;
    protected GameObject bossHead;
    protected Transform bossHeadTransform;
    /// <summary>
    /// Share of the remaining distance covered per second; it is capped at 1 per frame.
    /// </summary>
    public float cameraMoveDamper;
    /// <summary>
    /// Units per second; it caps each frame's step on each axis.
    /// </summary>
    public float maxCameraSpeed;
    protected ParallaxObjectScript[] backgroundParralaxObjects;
    protected bool parallaxX;
    protected bool parallaxY;
    public tk2dSprite whiteBorder;
    /// <summary>
    /// The fade runs while borderFadeOut is set; the alpha is 1 - counter/time, so the border fades
    /// from full, whatever its alpha before.
    /// </summary>
    protected bool borderFadeOut;
    protected float borderFadeTime;
    protected float borderFadeCounter;
    public string[] borderImageNames;
    public GameObject blackBoxGO;
    /// <summary>
    /// Intensity is the shake radius and falls by shakeDecay per second.
    /// </summary>
    protected float shakeDecay;
    protected float shakeIntensity;

    /// <summary>
    /// At most one of the three phase flags is true; StartZoom sets the in phase, and UpdateZoom
    /// moves on one phase per frame at most.
    /// </summary>
    private bool isZoomingIn;
    private bool isZoomingHold;
    private bool isZoomingOut;
    /// <summary>
    /// When set, the first and last phases swap durations so that ZoomToSize's out time comes
    /// first.
    /// </summary>
    private bool zoomOutFirst;
    private float zoomInTimer;
    private float zoomHoldTimer;
    private float zoomOutTimer;
    private float zoomInDuration;
    private float zoomHoldDuration;
    private float zoomOutDuration;
    private bool isFollowingObject;
    private Transform transformToFollow;
    private float targetZoomSize;
    /// <summary>
    /// Captured in Start; every zoom starts from and returns to this size, and each stage change
    /// restores it.
    /// </summary>
    private float originalCameraSize;
    private bool showBorder;

    /// <summary>
    /// Prefabs for screen blood; one is picked at random, so the array must not be empty when blood
    /// is added.
    /// </summary>
    public GameObject[] wallBlood;
    protected float defaultDestroyTime = 2f;
    /// <summary>
    /// Rises by each AddScreenBlood step and is never lowered in this class.
    /// </summary>
    protected float currentBloodLevel;
    protected float defaultBloodIncremental = 1f;
    private bool isWaitingToReset;
    private float maxBloodDuration;

    /// <summary>
    /// Captured at Start; AddRemainsToCamera uses it to place remains just beyond the near plane.
    /// </summary>
    public float nearClippingPlane
    {
        get;
        protected set;
    }

    public float cameraApsectRatio
    {
        get;
        protected set;
    }

    /// <summary>
    /// Limits on the camera centre, not on its edges; copied from the stage settings.
    /// </summary>
    public float cameraBoundTop
    {
        get;
        protected set;
    }

    public float cameraBoundBottom
    {
        get;
        protected set;
    }

    public float cameraBoundRight
    {
        get;
        protected set;
    }

    public float cameraBoundLeft
    {
        get;
        protected set;
    }

    /// <summary>
    /// Per-axis switch: an axis that is off is never moved by following, though it is still clamped
    /// to the bounds.
    /// </summary>
    public bool isFollowingBossX
    {
        get;
        protected set;
    }

    public bool isFollowingBossY
    {
        get;
        protected set;
    }

    /// <summary>
    /// Half-size of the dead zone around the camera centre in which the boss head moves without the
    /// camera following.
    /// </summary>
    public float bossBoundX
    {
        get;
        protected set;
    }

    public float bossBoundY
    {
        get;
        protected set;
    }

    /// <summary>
    /// Where the camera stands, without the shake.
    /// </summary>
    private Vector3 basePosition;

    private void Start()
    {
        if ( mainCamera == null )
            mainCamera = GetComponent<Camera>();
        // Must be read before stageChangedHandler, which resets the camera to this size.
        originalCameraSize = mainCamera.orthographicSize;
        nearClippingPlane = mainCamera.nearClipPlane;
        cameraApsectRatio = mainCamera.aspect;
        // Starts the border hidden; whiteBorder must be assigned.
        SetBorderAlpha(0);
        // Applies the current scene's settings before subscribing, so the camera is placed even if
        // no stage change fires.
        stageChangedHandler(StageID.LEVEL_1);
        StageHandler.stageChangedDelegate += stageChangedHandler;
    }

    public void SetBorderColor(Color color)
    {
        // Replaces the alpha too, which is why ZoomToTransform sets the alpha after the colour.
        whiteBorder.color = color;
    }

    public void SetBorderAlpha(float alpha)
    {
        Color color = whiteBorder.color;
        color.a = alpha;
        whiteBorder.color = color;
    }

    public void FadeBorderOut(float time)
    {
        borderFadeOut = true;
        // A time of 0 makes the first Update set alpha 0 and end the fade, since 1 minus infinity
        // is clamped to 0.
        borderFadeTime = time;
        borderFadeCounter = 0;
    }

    public void SetBoarderImage(string name)
    {
        whiteBorder.SetSprite(name);
    }

    /// <summary>
    /// Follows the boss's head (or the zoom's transform) once it leaves the boss bounds, inside the
    /// stage's bounds, moving the parallax layers by as much; then zoom, border fade and shake.
    /// </summary>
    private void Update()
    {
        // Looks the boss up again whenever none is held or the held one reports IsNull; the head
        // transform is refreshed with it.
        if ( boss == null || boss.IsNull() )
        {
            boss = BossScript.GetBossObject();
            bossHead = boss != null ? boss.HeadObject : null;
            bossHeadTransform = bossHead != null ? bossHead.transform : null;
        }

        // A zoom target takes precedence; with none set, the camera falls back to the boss head.
        Transform target = isFollowingObject && transformToFollow != null ? transformToFollow : bossHeadTransform;
        if ( target != null )
        {
            Vector3 oldPosition = basePosition;
            // For example, a damper of 5 at 0.02 s per frame gives step 0.1, a tenth of the way
            // per frame.
            float step = Mathf.Min(1, cameraMoveDamper * Time.deltaTime);
            float maxStep = maxCameraSpeed * Time.deltaTime;
            float dx = target.position.x - basePosition.x;
            float dy = target.position.y - basePosition.y;
            // With a zoom target the dead zone is 0, so the camera centres on it instead of
            // stopping at a dead-zone edge.
            float boundX = isFollowingObject ? 0 : bossBoundX;
            float boundY = isFollowingObject ? 0 : bossBoundY;
            isBossInBounds = Mathf.Abs(dx) <= bossBoundX && Mathf.Abs(dy) <= bossBoundY;
            if ( isFollowingBossX && Mathf.Abs(dx) > boundX )
                basePosition.x += Mathf.Clamp((dx - Mathf.Sign(dx) * boundX) * step, -maxStep, maxStep);
            if ( isFollowingBossY && Mathf.Abs(dy) > boundY )
                basePosition.y += Mathf.Clamp((dy - Mathf.Sign(dy) * boundY) * step, -maxStep, maxStep);
            // Clamped after following, so the bounds win over the target.
            basePosition.x = Mathf.Clamp(basePosition.x, cameraBoundLeft, cameraBoundRight);
            basePosition.y = Mathf.Clamp(basePosition.y, cameraBoundBottom, cameraBoundTop);
            // Only the move left after clamping reaches the layers, so they stop when the camera
            // stops at a bound.
            updateAllBackgroundObjects(basePosition - oldPosition);
        }

        UpdateZoom();

        if ( borderFadeOut )
        {
            borderFadeCounter += Time.deltaTime;
            SetBorderAlpha(Mathf.Max(0, 1 - borderFadeCounter / borderFadeTime));
            borderFadeOut = borderFadeCounter < borderFadeTime;
        }

        Vector3 shake = Vector3.zero;
        // Random.insideUnitSphere has radius at most 1, so the offset is at most shakeIntensity. z
        // is zeroed to keep the depth. With intensity 0.5 and decay 1, the shake ends after 0.5 s;
        // with decay 0 it lasts until StopShake.
        if ( isShaking )
        {
            shake = Random.insideUnitSphere * shakeIntensity;
            shake.z = 0;
            shakeIntensity -= shakeDecay * Time.deltaTime;
            if ( shakeIntensity <= 0 )
                isShaking = false;
        }
        // The shake is never added to basePosition, so the camera does not drift from it.
        transform.position = basePosition + shake;
    }

    /// <summary>
    /// The first phase goes to the target size, the hold keeps it, the last comes back to the
    /// original size; the border goes with the zoom and fades out at its end.
    /// </summary>
    private void UpdateZoom()
    {
        float firstDuration = zoomOutFirst ? zoomOutDuration : zoomInDuration;
        float lastDuration = zoomOutFirst ? zoomInDuration : zoomOutDuration;
        if ( isZoomingIn )
        {
            zoomInTimer += Time.deltaTime;
            // Lerp clamps t, so an overshooting frame lands exactly on the target size; a zero
            // duration reaches it on the first frame.
            mainCamera.orthographicSize = Mathf.Lerp(originalCameraSize, targetZoomSize, zoomInTimer / firstDuration);
            if ( zoomInTimer >= firstDuration )
            {
                isZoomingIn = false;
                isZoomingHold = true;
            }
        }
        else if ( isZoomingHold )
        {
            zoomHoldTimer += Time.deltaTime;
            if ( zoomHoldTimer >= zoomHoldDuration )
            {
                isZoomingHold = false;
                isZoomingOut = true;
            }
        }
        else if ( isZoomingOut )
        {
            zoomOutTimer += Time.deltaTime;
            mainCamera.orthographicSize = Mathf.Lerp(targetZoomSize, originalCameraSize, zoomOutTimer / lastDuration);
            if ( zoomOutTimer >= lastDuration )
            {
                isZoomingOut = false;
                // Following the zoom target ends only here, at the end of the last phase.
                isFollowingObject = false;
                transformToFollow = null;
                // The border fades over the same time as the way back to the original size.
                if ( showBorder )
                    FadeBorderOut(lastDuration);
            }
        }
    }

    public bool isShaking
    {
        get;
        protected set;
    }

    private void OnDestroy()
    {
        StageHandler.stageChangedDelegate -= stageChangedHandler;
    }

    public void shakeCamera(float iShakeIntensity, float iShakeDecay)
    {
        // Replaces any running shake rather than adding to it.
        shakeIntensity = iShakeIntensity;
        shakeDecay = iShakeDecay;
        isShaking = true;
    }

    public void StopShake()
    {
        isShaking = false;
        shakeIntensity = 0;
        // Snaps at once instead of waiting for the next Update.
        transform.position = basePosition;
    }

    public void ZoomToTransform(float iSize, float iDuration, Transform iTransform)
    {
        // In, hold and out all take iDuration; no border.
        ZoomToTransform(iSize, iDuration, iDuration, iDuration, iTransform, false, Color.white);
    }

    public void ZoomToTransform(float iSize, float iZoomIn, float iZoomHold, float iZoomOut, Transform iTransform, bool iShowBorder, Color iBorderColor)
    {
        StartZoom(iSize, iZoomIn, iZoomHold, iZoomOut, false);
        transformToFollow = iTransform;
        // A null transform still zooms, but the camera keeps following the boss head.
        isFollowingObject = iTransform != null;
        showBorder = iShowBorder;
        if ( iShowBorder )
        {
            // Stops any border fade still running and shows the border fully opaque in the given
            // colour.
            borderFadeOut = false;
            SetBorderColor(iBorderColor);
            SetBorderAlpha(1);
        }
    }

    private void StartZoom(float iSize, float iZoomIn, float iZoomHold, float iZoomOut, bool iZoomOutFirst)
    {
        targetZoomSize = iSize;
        zoomInDuration = iZoomIn;
        zoomHoldDuration = iZoomHold;
        zoomOutDuration = iZoomOut;
        zoomOutFirst = iZoomOutFirst;
        // Restarting mid-zoom jumps the size, because the in phase interpolates from
        // originalCameraSize, not from the current size.
        zoomInTimer = zoomHoldTimer = zoomOutTimer = 0;
        isZoomingIn = true;
        isZoomingHold = isZoomingOut = false;
    }

    /// <summary>
    /// Goes out to the size first, then holds, then comes back in; the durations run out, hold, in,
    /// the reverse of the ZoomToTransform order.
    /// </summary>
    public void ZoomToSize(float iSize, float iZoomOutDuration, float iZoomHoldDuration, float iZoomInDuration)
    {
        StartZoom(iSize, iZoomInDuration, iZoomHoldDuration, iZoomOutDuration, true);
        // Does not touch isFollowingObject, so a target from an earlier ZoomToTransform is
        // followed until this zoom ends and clears it.
        showBorder = false;
    }

    public void AddScreenBlood()
    {
        AddScreenBlood(defaultBloodIncremental);
    }

    /// <summary>
    /// The blood level rises by the step and a splash of blood sticks on the screen.
    /// </summary>
    public void AddScreenBlood(float iIncremental)
    {
        currentBloodLevel += iIncremental;
        CreateBlood();
    }

    private void CreateBlood()
    {
        CreateBlood(defaultDestroyTime);
    }

    /// <summary>
    /// At a random point of the screen.
    /// </summary>
    private void CreateBlood(float idestroyTime)
    {
        // Random.value in 0..1 on both viewport axes gives any point of the view;
        // AddRemainsToCamera sets the depth.
        CreateBlood(mainCamera.ViewportToWorldPoint(new Vector3(Random.value, Random.value, 0)), idestroyTime);
    }

    private void CreateBlood(Vector3 iPosition)
    {
        CreateBlood(iPosition, defaultDestroyTime);
    }

    /// <summary>
    /// One of the wall blood splashes sticks on the screen there for that time.
    /// </summary>
    private void CreateBlood(Vector3 iPosition, float idestroyTime)
    {
        // The int Random.Range excludes its upper end, so every prefab can be picked.
        GameObject blood = (GameObject)Instantiate(wallBlood[Random.Range(0, wallBlood.Length)], iPosition, Quaternion.identity);
        AddRemainsToCamera(blood);
        Destroy(blood, idestroyTime);
    }

    public void AddRemainsToCamera(GameObject remainsPrefab, Vector3 iPosition, float randomPosition, Quaternion iRotation, float randomRotation, Vector3 iScale, float randomScale)
    {
    }

    public void AddRemainsToCamera(GameObject remainsPrefab, Vector3 iPosition, Quaternion iRotation, Vector3 iScale)
    {
        GameObject remains = (GameObject)Instantiate(remainsPrefab, iPosition, iRotation);
        remains.transform.localScale = iScale;
        AddRemainsToCamera(remains);
    }

    /// <summary>
    /// The remains stick on the screen: they move with the camera, just in front of it.
    /// </summary>
    public void AddRemainsToCamera(GameObject instantiatedRemains)
    {
        // z is set from the camera's z plus the near-clip distance plus 0.1. It is then parented,
        // which keeps its world position, so it stays at that offset as the camera moves.
        Vector3 position = instantiatedRemains.transform.position;
        position.z = mainCamera.transform.position.z + nearClippingPlane + 0.1f;
        instantiatedRemains.transform.position = position;
        instantiatedRemains.transform.parent = mainCamera.transform;
        WeaponManagerHandler.RegisterMiscGO(instantiatedRemains);
    }

    protected void updateAllBackgroundObjects(Vector3 cameraDisplacement)
    {
        if ( backgroundParralaxObjects == null )
            return;
        // Axes with parallax off get 0, so layers move only on the chosen axes.
        Vector3 displacement = new Vector3(parallaxX ? cameraDisplacement.x : 0, parallaxY ? cameraDisplacement.y : 0, 0);
        foreach ( ParallaxObjectScript parallaxObject in backgroundParralaxObjects )
            parallaxObject.Move(displacement);
    }

    /// <summary>
    /// Takes the stage's camera settings and starts it from the middle of its bounds at the
    /// original size.
    /// </summary>
    protected void stageChangedHandler(StageID newStage)
    {
        // The stage id is not used; the settings come from whichever CameraFollowScript is found,
        // and with none, the previous settings and position stay.
        CameraFollowScript settings = (CameraFollowScript)FindObjectOfType(typeof(CameraFollowScript));
        if ( settings == null )
            return;
        cameraBoundLeft = settings.minX;
        cameraBoundRight = settings.maxX;
        cameraBoundBottom = settings.minY;
        cameraBoundTop = settings.maxY;
        isFollowingBossX = settings.followX;
        isFollowingBossY = settings.followY;
        bossBoundX = settings.bossBoundX;
        bossBoundY = settings.bossBoundY;
        backgroundParralaxObjects = settings.backgroundParralaxObjects;
        parallaxX = settings.parallaxX;
        parallaxY = settings.parallaxY;
        // Starts at the middle of the bounds, for example x 0 for minX -10 and maxX 10, keeping
        // the camera's depth.
        basePosition = new Vector3((cameraBoundLeft + cameraBoundRight) / 2, (cameraBoundBottom + cameraBoundTop) / 2, transform.position.z);
        transform.position = basePosition;
        mainCamera.orthographicSize = originalCameraSize;
        // Zoom phases are cancelled; the shake is left as it is.
        isZoomingIn = isZoomingHold = isZoomingOut = false;
    }
}
