/*
 * Instantiates prefabs from Resources folders by building paths from names: "00Level" for levels,
 * "01UI/UI" for UI and "02Anms" for animations. Each path repeats the name as folder and file, so
 * "Shop" loads "01UI/UI/Shop/Shop". Animations given no parent go under the shared LevelUIAnms
 * root.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoadPrefab{
    #region 成员变量
    /// <summary>
    /// 动画根节点路径
    /// </summary>
    public const string uiAnmRootPath = "02Anms/UIWinAnm";
    #endregion

    #region 加载关卡
    public static void LoadLevel(SceneEnum.SceneIndex sceneIndex)
    {
        // For example, Level01 resolves to "00Level/Level01/prefabs/Level01".
        string path = "00Level/" + sceneIndex.ToString() + "/prefabs/" + sceneIndex.ToString();
        GameObject go = Resources.Load(path) as GameObject;
        GameObject.Instantiate(go);
    }
    #endregion

    #region 加载UI
    public static GameObject LoadUI(string gname, Transform parent)
    {
        string path = "01UI/UI/" + gname + "/" + gname;
        GameObject go = Resources.Load(path) as GameObject;
        GameObject gob = GameObject.Instantiate(go);
        // Renaming to gname removes the "(Clone)" suffix, so later lookups by name match the
        // prefab name.
        gob.name = gname;
        // A null parent leaves the instance at the scene root.
        if (parent)
        {
            gob.transform.SetParent(parent);
        }
        return gob;
    }

    /// <summary>
    /// 加载带泛型的 UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="gname"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static T LoadUI<T>(string gname, Transform parent)
    {
        string path = "01UI/UI/" + gname + "/" + gname;
        GameObject go = Resources.Load(path) as GameObject;
        GameObject gob = GameObject.Instantiate(go);
        gob.name = gname;
        if (parent)
        {
            gob.transform.SetParent(parent);
        }

        // Returns the component from the root object only; GetComponent does not search children.
        return gob.GetComponent<T>();
    }
    #endregion

    #region 加载动画
    public static void LoadAnm(string gname, Transform parent)
    {
        string path = "02Anms/" + gname + "/" + gname;
        GameObject go = Resources.Load(path) as GameObject;
        GameObject gob = GameObject.Instantiate(go);
        gob.name = gname;
        if (parent)
        {
            gob.transform.SetParent(parent);
        }
        else
        {
            //防止层级太高 动画结束无法实施销毁
            if (LevelUIAnms.instance == null)
            {
                // Relies on the root prefab setting LevelUIAnms.instance when instantiated,
                // because the next line reads it straight away.
                GameObject.Instantiate(Resources.Load(LoadPrefab.uiAnmRootPath) as GameObject);
            }
            gob.transform.SetParent(LevelUIAnms.instance.transform);
        }
    }

    /// <summary>
    /// 加载UI动画根节点
    /// </summary>
    public static void LoadAnmRoot()
    {
        GameObject.Instantiate(Resources.Load(LoadPrefab.uiAnmRootPath) as GameObject);
    }
    #endregion

    public static void LoadMiniGame(string name)
    {

    }
}
