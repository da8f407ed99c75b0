/*
 * Shows one shop product: Start names the object after productId, fills the price and credit
 * labels from ShopManager's tables, and makes the buy button call ShopManager.BuyProducts with
 * that id.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 积分商店面板的每个对象
/// </summary>
public class AShopItem : MonoBehaviour
{

    public ProductIDEnum productId;
    public Button buyButton;
    public Text productPrice;
    public Text productValue;

    void Start()
    {
        gameObject.name = productId.ToString();
        productPrice.text = "$" + ShopManager.Instance.productPrices[productId].ToString("n2");
        productValue.text = ShopManager.Instance.productCredits[productId].ToString("n0");
        buyButton.onClick.AddListener(() =>
        {
            ShopManager.BuyProducts(productId);
        });
    }
}
