/*
 * Keeps the piggy bank's saved credits in PlayerPrefs, starting at 120000 when nothing is stored,
 * and adds to them up to a cap that grows with the current level.
 */
using UnityEngine;

public class PiggyBankData {
    private static PiggyBankData instance;

    private float savedCredits;

    public float SavedCredits
    {
        get
        {
            return savedCredits;
        }
        set
        {
            savedCredits = value;
            PlayerPrefs.SetFloat("PiggyBackData_SavedCredits", savedCredits);
        }
    }

    public static PiggyBankData GetInstance()
    {
        if (instance == null)
        {
            instance = new PiggyBankData();
            instance.savedCredits = PlayerPrefs.GetFloat("PiggyBackData_SavedCredits",120000);
        }
        return instance;
    }

    public static float GetMaxSave()
    {
        // Example: level 5 caps the bank at 5 * 20000 + 120000 = 220000.
        float maxSave = GameData.gameData.CurLevel * 20000 + 120000;
        return maxSave;
    }

    public static void AddCredits(float credits)
    {
        float newSaveCredits = GetInstance().savedCredits + credits;
        // Set through the property so that the capped value is saved.
        GetInstance().SavedCredits = Mathf.Min(GetMaxSave(), newSaveCredits);
    }
}
