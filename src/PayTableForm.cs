/*
 * Builds the pay table from the card data. PayTableForm clones the APayTable template once for
 * each card in CardData.instance.allCardProbs except Bar cards, parents each clone under
 * tableParent and widens that container to fit. Each APayTable shows its card's sprite and,
 * depending on the card, the payout for each match count, the free spins for each match count, or
 * fixed text for Wild, Bonus and Jackpot, and it hides itself for any other special card.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class APayTable : MonoBehaviour
{
    public SpriteRenderer cardSpi;
    public Text info;
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public void Init(ACardProb prob)
    {
        cardSpi.sprite = prob.cardSpi;
        if (!prob.isSpecailCard)
        {
            info.text = "\n";
            // The index is the match count and starts at 1; counts whose value is 0 or less are
            // left out, so values [0,0,0,5,10] list only 3X = 5.00 and 4X = 10.00.
            for (int index = 1; index < prob.cardValues.Length; index ++)
            {
                if (prob.cardValues[index] > 0)
                {
                    info.text += index + "X = " + prob.cardValues[index].ToString("n2") + " BET\n";
                }
            }

            info.text.Remove(0);
        }else if (prob.cardType == ACardProb.CardType.FreeSpin)
        {
            info.text = "\n";

            for (int index = 1; index < prob.cardValues.Length; index ++)
            {
                if (prob.cardValues[index] > 0)
                {
                    info.text += index + "X = " + prob.cardValues[index].ToString("n0") + " FREE SPINS\n";
                }
            }

            info.text.Remove(0);
        }else if (prob.cardType == ACardProb.CardType.Wild)
        {
            info.text = "Substitutes for all symbols except for BONUS,FREESPIN and JACKPOT";
        }else if (prob.cardType == ACardProb.CardType.Bonus)
        {
            info.text = "Macth 3 or more Bonus symbols for BonusGame!";
        }else if (prob.cardType == ACardProb.CardType.Jackpot)
        {
            info.text = "3X= Winning MINOR\n4X= Winning MAJOR\n5X= Winning SUPER";
        }else
        {
            gameObject.SetActive(false);
        }
    }
}


public class PayTableForm : MonoBehaviour
{

    public static PayTableForm instance;

    public Button closeButton;


    public APayTable aPayTable;

    public Transform tableParent;

    List<APayTable> payTableList = new List<APayTable>();
	
    void Awake ()
    {
        instance = this;
    }

    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
	
    }

    void Init()
    {
        closeButton.onClick.AddListener(CloseForm);

        // Clearing first means the width below counts only the rows built here.
        payTableList.Clear();
        foreach (ACardProb prob in CardData.instance.allCardProbs)
        {
            if (prob.cardType != ACardProb.CardType.Bar)
            {
                APayTable table = Instantiate(aPayTable);
                table.transform.SetParent(tableParent,false);
                prob.gameObject.SetActive(true);
                table.Init(prob);
                payTableList.Add(table);
            }
        }

        // Width is 250 per row plus 500, so 8 rows give 2500 by 500.
        tableParent.GetComponent<RectTransform>().sizeDelta = new Vector2(payTableList.Count * 250 + 500,500);
    }

    public void ShowForm()
    {
        // ShowForm only dims the screen and plays a sound; the rows are built in Start.
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wood_hatch_open", 1);

    }

    public void CloseForm()
    {

        UIComForms.instance.CloseMask();
        Sound.instances.PlayEffect("wooddoor_close", 1);
        // The form is destroyed at once, with no closing tween.
        Destroy(gameObject);
    }
}
