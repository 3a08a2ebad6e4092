using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Camera mainCamera;

    protected bool isBossInBounds;
    protected BossScript boss;
    protected GameObject bossHead;
    protected Transform bossHeadTransform;
    public float cameraMoveDamper;
    public float maxCameraSpeed;
    protected ParallaxObjectScript[] backgroundParralaxObjects;
    protected bool parallaxX;
    protected bool parallaxY;
    public tk2dSprite whiteBorder;
    protected bool borderFadeOut;
    protected float borderFadeTime;
    protected float borderFadeCounter;
    public string[] borderImageNames;
    public GameObject blackBoxGO;
    protected float shakeDecay;
    protected float shakeIntensity;

    private bool isZoomingIn;
    private bool isZoomingHold;
    private bool isZoomingOut;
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
    private float originalCameraSize;
    private bool showBorder;

    public GameObject[] wallBlood;
    protected float defaultDestroyTime;
    protected float currentBloodLevel;
    protected float defaultBloodIncremental;
    private bool isWaitingToReset;
    private float maxBloodDuration;

    /// <summary>
    /// The bounds and follow flags below can be read anywhere but set only here or in subclasses;
    /// they read 0 or false until assigned.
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

    private void Start()
    {
    }

    public void SetBorderColor(Color color)
    {
    }

    public void SetBorderAlpha(float alpha)
    {
    }

    public void FadeBorderOut(float time)
    {
    }

    public void SetBoarderImage(string name)
    {
    }

    private void Update()
    {
    }

    public bool isShaking
    {
        get;
        protected set;
    }

    public void shakeCamera(float iShakeIntensity, float iShakeDecay)
    {
    }

    public void StopShake()
    {
    }

    public void ZoomToTransform(float iSize, float iDuration, Transform iTransform)
    {
    }

    /// <summary>
    /// Zoom runs in three timed phases, in, then hold, then out, each with its own timer and
    /// duration field.
    /// </summary>
    public void ZoomToTransform(float iSize, float iZoomIn, float iZoomHold, float iZoomOut, Transform iTransform, bool iShowBorder, Color iBorderColor)
    {
    }

    /// <summary>
    /// Durations run out, hold, in, which is the reverse of the ZoomToTransform order, so check
    /// argument order when calling.
    /// </summary>
    public void ZoomToSize(float iSize, float iZoomOutDuration, float iZoomHoldDuration, float iZoomInDuration)
    {
    }

    public void AddScreenBlood()
    {
    }

    public void AddScreenBlood(float iIncremental)
    {
    }

    private void CreateBlood()
    {
    }

    private void CreateBlood(float idestroyTime)
    {
    }

    private void CreateBlood(Vector3 iPosition)
    {
    }

    private void CreateBlood(Vector3 iPosition, float idestroyTime)
    {
    }

    public void AddRemainsToCamera(GameObject remainsPrefab, Vector3 iPosition, float randomPosition, Quaternion iRotation, float randomRotation, Vector3 iScale, float randomScale)
    {
    }

    public void AddRemainsToCamera(GameObject remainsPrefab, Vector3 iPosition, Quaternion iRotation, Vector3 iScale)
    {
    }

    public void AddRemainsToCamera(GameObject instantiatedRemains)
    {
    }

    protected void updateAllBackgroundObjects(Vector3 cameraDisplacement)
    {
    }

    protected void stageChangedHandler(StageID newStage)
    {
    }
}
