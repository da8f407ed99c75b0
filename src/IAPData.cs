/*
 * Editor asset listing in-app products and sale products. Each AIapInfo entry pairs a store
 * product ID and price with the credits, diamonds and vip points it grants.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "_只读配置文件/内购商品配置文件")]
public class IAPData : ScriptableObject
{
	public string version = "0.0.0";
	public string apiKey = string.Empty;
	public List<AIapInfo> iapInfos = new List<AIapInfo>();
	public List<AIapInfo> saleIapInfos = new List<AIapInfo>();
}

[System.Serializable]
public class AIapInfo
{
	public string productID = string.Empty;
	public string productName = string.Empty;
	public float price;
	public float credits;
	public float diamonds;
	public float vipPoint;
	public IAPProducts productIndex;
}
