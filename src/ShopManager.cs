using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 商店管理
/// Prices (dollars) and credits of every product; purchases go through UnityIAPManager.
/// </summary>
public class ShopManager
{
    private static ShopManager _instance;

    public static ShopManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ShopManager();
                _instance.InitData();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 商品价格(美元)
    /// </summary>
    public Dictionary<ProductIDEnum, float> productPrices = new Dictionary<ProductIDEnum, float>();
    /// <summary>
    /// 商品金币数
    /// </summary>
    public Dictionary<ProductIDEnum, int> productCredits = new Dictionary<ProductIDEnum, int>();

    void InitData()
    {
        AddProduct(ProductIDEnum.credits50k, 0.99f, 50000);
        AddProduct(ProductIDEnum.credits120k, 1.99f, 120000);
        AddProduct(ProductIDEnum.credits350k, 4.99f, 350000);
        AddProduct(ProductIDEnum.credits800k, 9.99f, 800000);
        AddProduct(ProductIDEnum.credits2m, 19.99f, 2000000);
        // The piggy bank pays what it has saved; this is its starting amount.
        AddProduct(ProductIDEnum.piggybank, 2.99f, 120000);
    }

    void AddProduct(ProductIDEnum id, float price, int credits)
    {
        productPrices[id] = price;
        productCredits[id] = credits;
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    public static void BuyProducts(ProductIDEnum id)
    {
        UnityIAPManager.BuyProducts(
            id.ToString(),
            arge =>
            {
                //购买成功
                GameData.GetCredits(Instance.productCredits[id]);
                BuyResult(true, id);
            },
            () =>
            {
                //购买失败
                BuyResult(false, id);
            });
    }

    /// <summary>
    /// 显示购买结果
    /// </summary>
    public static void BuyResult(bool isSuccess, ProductIDEnum id)
    {
        LoadPrefab.LoadUI("BuyResultForm", UIComForms.instance.transform).GetComponent<BuyResultForm>().ShowFormText(isSuccess, id);
    }

    /// <summary>
    /// 显示购买结果(金币数)
    /// </summary>
    public static void BuyResult(bool isSuccess, float value)
    {
        LoadPrefab.LoadUI("BuyResultForm", UIComForms.instance.transform).GetComponent<BuyResultForm>().ShowFormText(isSuccess, value);
    }
}
