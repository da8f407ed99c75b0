/*
 * Keeps a name-to-float parameter table for the Animator on the same object. Start fetches the
 * Animator and builds the table by pairing paramaNames with paramaValues by index. GetParamaValue
 * and SetParamaValue then read and write that table, and PlayAnmClip only enables the Animator.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnmClip : MonoBehaviour
{

    private Animator clipAnimator;

    public float playTime = 1f;//anmBehaviour参数要设置为编辑器中设置的时间
    public List<string> paramaNames = new List<string>();
    public List<float> paramaValues = new List<float>();
    private Dictionary<string, float> paramaKeyValue = new Dictionary<string, float>();

    void Start()
    {
        clipAnimator = GetComponent<Animator>();
        InitClip();
    }

    void InitClip()
    {
        paramaKeyValue.Clear();
        var keyCount = paramaNames.Count;
        var valueCount = paramaValues.Count;
        // Pairing stops at the shorter list, so extra names or values are dropped, and a repeated
        // name keeps the last value paired with it.
        for (int i = 0; i < keyCount && i < valueCount; i++)
        {
            paramaKeyValue[paramaNames[i]] = paramaValues[i];
        }
    }

    public void PlayAnmClip()
    {
        clipAnimator.enabled = true;
    }

    public bool GetParamaValue(string paramaName, out float value)
    {
        if (paramaKeyValue.ContainsKey(paramaName))
        {
            value = paramaKeyValue[paramaName];
            return true;
        }
        // A missing name returns false with 0 in value, so callers must check the result to tell
        // an absent entry from a stored 0.
        value = 0f;
        return false;
    }


    public void SetParamaValue(string paramaName, float paramaValue)
    {
        if (paramaKeyValue.ContainsKey(paramaName))
        {
            paramaKeyValue[paramaName] = paramaValue;
        }
        else
        {
            paramaKeyValue.Add(paramaName, paramaValue);
        }
    }
}
