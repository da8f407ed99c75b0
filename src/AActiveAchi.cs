/*
 * Tracks one achievement's progress and unlock state at run time, saving every change to
 * PlayerPrefs under keys made of "Achi_", the uid, the achiName enum name and a suffix. The
 * constructor copies the template and reloads the saved state. Progress that reaches the maximum
 * calls UnLockThisAchi, which saves IsUnlocking. OnUnlockSuccess then sets IsUnlocked, clears
 * IsUnlocking and passes the object to AchiData.RewardAchi. Because IsUnlocking is saved before
 * the reward, an unlock cut off partway is finished the next time the object is constructed.
 */
using UnityEngine;

/// <summary>
/// 激活的成就
/// </summary>
public class AActiveAchi
{
    private float curAchiProgress;     //当前成就进度

    /// <summary>
    /// Both flags are held as the same "true"/"false" strings that are written to PlayerPrefs.
    /// </summary>
    private string _isUnlocked = "false";
    private string _isUnlocking = "false";

    public AAChiData myAchiData;//对应的成就模板

    public float CurAchiProgress
    {
        get { return curAchiProgress; }
        set
        {
            // Once unlocked, any assignment pins progress at the maximum and nothing is saved.
            // Otherwise the value is stored, clamped and saved: with maxProgressPoint 10, setting
            // 12 stores 10 and unlocks, and setting 7 saves 7.
            if (!IsUnlocked)
            {
                curAchiProgress = value;
                if (curAchiProgress >= myAchiData.maxProgressPoint)
                {
                    curAchiProgress = myAchiData.maxProgressPoint;
                    UnLockThisAchi();
                }
                PlayerPrefs.SetFloat("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "CurAchiProgress", curAchiProgress);
            }
            else
            {//如果已经解锁 那么就等于最大值 不在往下累积
                curAchiProgress = myAchiData.maxProgressPoint;
            }
        }
    }

    public bool IsUnlocked
    {
        get { return _isUnlocked == "true"; }
        set
        {
            if (value)
            {
                _isUnlocked = "true";
                PlayerPrefs.SetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocked", "true");
            }
            else
            {
                _isUnlocked = "false";
                PlayerPrefs.SetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocked", "false");
            }
        }
    }

    public bool IsUnlocking
    {
        get { return _isUnlocking == "true"; }
        set
        {
            if (value)
            {
                _isUnlocking = "true";
                PlayerPrefs.SetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocking", "true");
            }
            else
            {
                _isUnlocking = "false";
                PlayerPrefs.SetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocking", "false");
            }
        }
    }

    public AActiveAchi(AAChiData achiData)
    {
        // The fields are copied into a new AAChiData, so value changes made later to the passed
        // template do not reach this object; achiLogo still refers to the same Sprite.
        myAchiData = new AAChiData();
        myAchiData.achiUid = achiData.achiUid;
        myAchiData.achiType = achiData.achiType;
        myAchiData.achiName = achiData.achiName;
        myAchiData.achiLogo = achiData.achiLogo;
        myAchiData.maxProgressPoint = achiData.maxProgressPoint;
        myAchiData.achiRewardPoint = achiData.achiRewardPoint;

        myAchiData.achiRewardCredits = achiData.achiRewardCredits;
        myAchiData.achiRewardDiamonds = achiData.achiRewardDiamonds;
        myAchiData.achiRewardExp = achiData.achiRewardExp;

        // With no saved entry, GetFloat returns 0, so a new achievement starts at zero progress.
        curAchiProgress = PlayerPrefs.GetFloat("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "CurAchiProgress");
        if (PlayerPrefs.GetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocked") == "true")
        {
            _isUnlocked = "true";
        }
        // _isUnlocking is never loaded here and stays "false" in memory, so the guard in
        // UnLockThisAchi lets this resumed unlock through unless the achievement is already
        // unlocked.
        if (PlayerPrefs.GetString("Achi_" + myAchiData.achiUid.ToString() + myAchiData.achiName.ToString() + "IsUnlocking") == "true")
        {//成就正在解锁中 那么执行解锁列队操作
            UnLockThisAchi();
        }
    }

    /// <summary>
    /// 解锁本成就
    /// </summary>
    void UnLockThisAchi()
    {
        // Marks as unlocking, then hands on to OnUnlockSuccess, which pays the reward.
        if (!IsUnlocked & !IsUnlocking)
        {
            IsUnlocking = true;//在解锁列队 
            OnUnlockSuccess();
        }
    }

    /// <summary>
    /// 成就解锁成功后
    /// </summary>
    void OnUnlockSuccess()
    {
        if (!IsUnlocked)
        {
            // IsUnlocked is set before the reward is paid, so this guard and the one in
            // UnLockThisAchi stop any second payout.
            IsUnlocked = true;
            IsUnlocking = false;

            AchiData.RewardAchi(this);
        }
    }

}
