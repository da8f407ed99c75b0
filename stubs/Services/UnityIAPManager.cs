// Stand-in for the game's Unity IAP store manager: there is no store here, so every purchase
// answers unpaid. Only a test's own call to AnswerPaidInTests(true) makes it answer paid.
using System;
using UnityEngine;
using UnityEngine.Events;

public class UnityIAPManager
{
    static UnityIAPManager instance;
    static bool answerPaid;

    static UnityIAPManager()
    {
        Engine.Resetting += () => answerPaid = false;
    }

    public static UnityIAPManager Instance
    {
        get
        {
            if (instance == null) instance = new UnityIAPManager();
            return instance;
        }
    }

    /// <summary>For tests only (nothing in the game or the player calls it): paid = true makes
    /// BuyProducts answer paid until Engine.Resetting or a call with false.</summary>
    public static void AnswerPaidInTests(bool paid)
    {
        answerPaid = paid;
    }

    public static void BuyProducts(string productId, UnityAction<string> onPaid, UnityAction onFailed)
    {
        if (answerPaid)
        {
            Console.WriteLine("store: " + productId + " paid");
            if (onPaid != null) onPaid(productId);
        }
        else
        {
            Console.WriteLine("store: " + productId + " not paid");
            if (onFailed != null) onFailed();
        }
    }
}
