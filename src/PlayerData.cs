/*
 * Holds the local player's profile as a lazily created singleton. Its properties load from
 * PlayerPrefs on first read and write back on every set. Sentinel values mark fields not yet
 * loaded: 0 for the ID, -1 for the ints and an empty string for the name. Setting the logo index
 * also reloads the cached logo sprite and broadcasts the new index under playerLogoIndexStr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家数据
/// </summary>
public class PlayerData
{
    #region 数据存储
    /// <summary>
    /// 当前登陆的账号信息
    /// </summary>
    private static PlayerData _instance;
    int playerID;
    /// <summary>
    /// Message name shared by the broadcast in the PlayerLogoIndex setter and its listeners.
    /// </summary>
    public const string playerLogoIndexStr = "playerLogoIndexStr";
    int vipLevel = -1;
    int vipExp = -1;
    int playerLogoIndex = - 1;
    int playerTitleID = -1;
    string playerName = string.Empty;

    public static PlayerData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerData();

            }

            return _instance;
        }
    }

    public int PlayerID
    {
        get
        {
            //初始化PlayerID
            if (playerID == 0)
            {
                playerID = PlayerPrefs.GetInt("PlayerData_PlayerID", 0);
                // No ID is stored yet, so one is drawn once and saved. Random.Range with ints
                // excludes the upper bound, which gives 1000000 to 4999999.
                if (playerID == 0)
                {
                    playerID = Random.Range(1000000, 5000000);
                    PlayerPrefs.SetInt("PlayerData_PlayerID", playerID);
                }
            }
            return playerID;
        }
    }
    public int VipLevel
    {
        get
        {
            if(vipLevel == -1)
            {
                vipLevel = PlayerPrefs.GetInt("PlayerData_VipLevel", 0);
            }
            return vipLevel;
        }
        set
        {
            vipLevel = value;
            PlayerPrefs.SetInt("PlayerData_VipLevel", vipLevel);
        }
    }
    public int VipExp
    {
        get
        {
            if (vipExp == -1)
            {
                vipExp = PlayerPrefs.GetInt("PlayerData_VipExp", 0);
            }
            return vipExp;
        }
        set
        {
            vipExp = value;
            PlayerPrefs.SetInt("PlayerData_VipExp", vipExp);
        }
    }
    public int PlayerLogoIndex
    {
        get
        {
            if (playerLogoIndex == -1)
            {
                playerLogoIndex = PlayerPrefs.GetInt("PlayerData_PlayerLogoIndex", 0);
            }
            return playerLogoIndex;
        }
        set
        {
            playerLogoIndex = value;
            PlayerPrefs.SetInt("PlayerData_PlayerLogoIndex", playerLogoIndex);
            playerLogoSpi = Resources.Load<Sprite>("04Img/PlayerLogo/" + playerLogoIndex);
            // An index without a sprite falls back to sprite 0, so listeners get a sprite whenever
            // sprite 0 exists.
            if(playerLogoSpi == null)
            {
                playerLogoSpi = Resources.Load<Sprite>("04Img/PlayerLogo/" + 0);
            }
            // UIPlayerInfoForm listens to this message to refresh the logo it shows.
            Messenger.Broadcast<int>(playerLogoIndexStr, playerLogoIndex);
        }
    }
    public int PlayerTitleID
    {
        get
        {
            if (playerTitleID == -1)
            {
                playerTitleID = PlayerPrefs.GetInt("PlayerData_PlayerTitleID", 0);
            }
            return playerTitleID;
        }
        set
        {
            playerTitleID = value;
            PlayerPrefs.SetInt("PlayerData_PlayerTitleID", value);
        }
    }
    public string PlayerName
    {
        get
        {
            if (playerName == string.Empty)
            {
                // The default uses the ID, so a new player reads as, for example, "player1234567"
                // until a name is set. This default is not saved.
                playerName = PlayerPrefs.GetString("PlayerData_PlayerName", "player" + PlayerData.Instance.PlayerID);
            }
            return playerName;
        }
        set
        {
            playerName = value;
            PlayerPrefs.SetString("PlayerData_PlayerName", value);
        }
    }
    Sprite playerLogoSpi;
    public Sprite PlayerLogoSpi
    {
        get
        {
            if (playerLogoSpi == null)
            {
                // Unlike the setter, this lazy load has no fallback to sprite 0, so it is null for
                // an index that has no sprite.
                playerLogoSpi = Resources.Load<Sprite>("04Img/PlayerLogo/" + PlayerLogoIndex);
            }
            return playerLogoSpi;
        }
    }
    #endregion
    /// <summary>
    /// Assigns the sprite with the same fallback to 0, then yields once. As an iterator it does
    /// nothing until it is started or stepped.
    /// </summary>
    public static IEnumerator LoadImg(Image img, int index = 0)
    {
        img.sprite = Resources.Load<Sprite>("04Img/PlayerLogo/" + index);
        if(img.sprite == null)
        {
            img.sprite = Resources.Load<Sprite>("04Img/PlayerLogo/" + 0);
        }
        yield return null;
    }

    /// <summary>
    /// Returns null when no sprite has that index; UIChooseLogoForm stops building buttons at that
    /// null.
    /// </summary>
    public static Sprite LoadSpi(int index)
    {
        return Resources.Load<Sprite>("04Img/PlayerLogo/" + index);
    }
}
