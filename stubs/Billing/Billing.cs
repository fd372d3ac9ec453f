// Stand-in for the app-store billing service: a payment is never made here, so it answers unpaid.
// Only a test's own call (through answerPaid, internal) makes it answer paid.
using UnityEngine;

public static class Billing
{
    internal static bool answerPaid;

    /// <summary>Asks for the payment of code; only when paid, sends ReceivePay(code) to target.</summary>
    public static void Pay(string code, GameObject target)
    {
        if (answerPaid)
        {
            target.SendMessage("ReceivePay", code);
        }
        else
        {
            Debug.Log("Billing: payment " + code + " not made");
        }
    }
}
