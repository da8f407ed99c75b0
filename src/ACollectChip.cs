using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A single loot piece in a theme's collection view. ACollectTheme overwrites the inspector
/// sceneIndex before InitChip runs.
/// </summary>
public class ACollectChip : MonoBehaviour
{
    /// <summary>
    /// 场景索引
    /// </summary>
    public SceneEnum.SceneIndex sceneIndex;
    /// <summary>
    /// 按钮索引
    /// </summary>
    public CollectionSys.LootIndex lootIndex;

    /// <summary>
    /// 按钮索引转化为Int
    /// </summary>
    public int lootIndexInt
    {
        get
        {
            // Used as an index into the theme's chipSpis list, so each enum member's number must
            // have a sprite there.
            return (int)lootIndex;
        }
    }

    float chipValue;

    int chipNum;
    /// <summary>
    /// chip的 Logo
    /// </summary>
    public Image logo;
    /// <summary>
    /// chip的名称
    /// </summary>
    public Text logoName;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitChip()
    {
        chipValue = GetChipValue();
        chipNum = GetChipNum();
        logoName.text = chipNum.ToString("n0");
        // Pieces the player does not own are dimmed to a quarter alpha. Owned pieces show fully.
        if (chipNum > 0)
        {
            logo.SetAlpha(1);
        }
        else
        {
            logo.SetAlpha(0.25f);
        }
    }

    public float GetChipValue()
    {
        // Read from saved data on every call, so the result always reflects the latest collect or
        // reset.
        return CollectionSys.instance.GetALootValue(sceneIndex, lootIndex);
    }

    public int GetChipNum()
    {
        return CollectionSys.instance.GetALootNum(sceneIndex, lootIndex);
    }

}
