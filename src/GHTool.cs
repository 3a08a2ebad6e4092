using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public static class GHTool {

    /// <summary>
    /// The colour a weapon's effects are tinted with: each weapon its own, from red to blue in the
    /// order of the weapons.
    /// </summary>
    public static Color GetColorForWeapon(WeaponID iWeaponID)
    {
        return Color.Lerp(Color.red, Color.blue, (int)iWeaponID / (float)GHConst.WEAPON_ID_COUNT);
    }

    #region HANDLE TOO MANY REQUEST
    public static void ShowCrashError(string iMessage) {
    }

    #region Animation

    public static void MoveTo (GameObject iGameObject, Vector3 iPosition, float iDuration) {
    }
        
    public static void MoveTo(GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay)
    {
    }

    public static void MoveTo (GameObject iGameObject, Vector3 iPosition, EZAnimation.EASING_TYPE iEasing, float iDuration, float iDelay) {
    }

    public static void MoveTo (GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void MoveBy (GameObject iGameObject, Vector3 iPosition, float iDuration) {
    }
        
    public static void MoveBy(GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay)
    {
    }

    public static void MoveBy (GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void Move (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration) {
    }
        
    public static void Move(GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay)
    {
    }

    public static void Move (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing) {
    }

    public static void Move (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void MoveIn (GameObject iGameObject) {
    }

    public static void MoveOut (GameObject iGameObject) {
    }


    public static void ScaleTo (GameObject iGameObject, Vector3 iScale, float iDuration) {
    }
        
    public static void ScaleTo(GameObject iGameObject, Vector3 iScale, float iDuration, EZAnimation.EASING_TYPE iEasingType)
    {
    }

    public static void ScaleTo(GameObject iGameObject, Vector3 iScale, float iDuration, float iDelay)
    {
    }

    public static void ScaleTo (GameObject iGameObject, Vector3 iScale, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void ScaleBy (GameObject iGameObject, Vector3 iScale, float iDuration) {
    }

    public static void ScaleBy(GameObject iGameObject, Vector3 iScale, float iDuration, float iDelay)
    {
    }

    public static void ScaleBy (GameObject iGameObject, Vector3 iScale, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void Scale (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration) {
    }

    public static void Scale(GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay)
    {
    }

    public static void Scale (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel)
    {
    }

    public static void RotateTo (GameObject iGameObject, Vector3 iPosition, float iDuration) {
    }

    public static void RotateTo(GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay)
    {
    }

    public static void RotateTo (GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void RotateBy (GameObject iGameObject, Vector3 iPosition, float iDuration) {
    }

    public static void RotateBy(GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay)
    {
    }

    public static void RotateBy (GameObject iGameObject, Vector3 iPosition, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void Rotate (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration) {
    }

    public static void Rotate(GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay)
    {
    }

    public static void Rotate (GameObject iGameObject, Vector3 iBegin, Vector3 iDestination, float iDuration, float iDelay, EZAnimation.EASING_TYPE iEasing, EZAnimation.CompletionDelegate iStartDel, EZAnimation.CompletionDelegate iEndDel) {
    }

    public static void CancelAllLocalNotifications()
    {
        NotificationServices.CancelAllLocalNotifications();
    }

    /// <summary>
    /// Schedules a local notification that many seconds from now.
    /// </summary>
    public static void DoLocalNotification(int iWaitSecond, string iText, string iAction)
    {
        LocalNotification notification = new LocalNotification();
        notification.fireDate = System.DateTime.Now.AddSeconds(iWaitSecond);
        notification.alertBody = iText;
        notification.alertAction = iAction;
        NotificationServices.ScheduleLocalNotification(notification);
    }

    public static void DoLocalNotification(int iWaitSecond, string iText, string iAction, int iNotificationId)
    {
    }

    public static void Shake (GameObject iGameObject, Vector3 iMagnitude, float iOscillation, float iDuration, float iDelay) {
    }

    public static void StopAnimation (GameObject iGameObject) {
    }  

    public static void StopAnimation(GameObject iGameObject, bool iEnd)
    {
    }

    #endregion

    public static void SetNewColor(tk2dBaseSprite iBaseSprite, Color iColor)
    {
    }

    public static void ChangeSprite(GameObject iGameObject, string iNewSpriteName)
    {
    }

    public static void ChangeSprite(tk2dBaseSprite iSprite, string iNewSpriteName)
    {
    }

    public static void SwitchImageTo(GameObject prefab,string name) {
    }


    #region Fade
    public static void FadeTo (GameObject iGameObject, float iOpacity, float iDuration)
    {
    }

    public static void FadeObject (GameObject iGameObject, float iOpacity, float iInDuration, float iStayDuration, float iOutDuration)
    {
    }

    public static void FadeText (SpriteText iSpriteText, float iOpacity, float iDuration)
    {
    }
    #endregion

    /// <summary>
    /// An index drawn with the chances the weights give; index 0 when none has any weight.
    /// </summary>
    public static int GetWeightedRandomIndex(float[] iWeights)
    {
        float total = 0;
        foreach (float weight in iWeights)
            total += weight;
        float draw = Random.Range(0f, total);
        for (int i = 0; i < iWeights.Length; i++)
        {
            if (draw < iWeights[i])
                return i;
            draw -= iWeights[i];
        }
        return 0;
    }

    public static void DestroyIfTooFar (GameObject iGO, Collider iParentCollider, DestroyIfTooFarFromParentScript.DestroyIfTooFarDelegate iDestroyIfTooFarHandler, bool iDestroyAutomatically)
    {
    }
    #endregion

    /// <summary>
    /// Sets the skin shader's size factor on the material.
    /// </summary>
    public static void UpdateShaderSize(Material iMaterial, float iScaler)
    {
        iMaterial.SetFloat("_Scale", iScaler);
    }

    /// <summary>
    /// A frame of a back-and-forth swing: the angle goes from one side of iSwingAngle to the other
    /// in iSwingTime, then turns.
    /// </summary>
    public static float Swing(ref float ioSwingTimer, ref bool ioSwingingRight, float iSwingAngle, float iSwingTime)
    {
        ioSwingTimer += Time.deltaTime;
        if (ioSwingTimer >= iSwingTime)
        {
            ioSwingTimer -= iSwingTime;
            ioSwingingRight = !ioSwingingRight;
        }
        return Mathf.Lerp(-iSwingAngle, iSwingAngle, ioSwingTimer / iSwingTime) * (ioSwingingRight ? 1 : -1);
    }
}
