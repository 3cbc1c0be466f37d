/*
 * Awake publishes the instance as self; SetBuy runs onSuccess synchronously, only when the SDK's
 * Pay returns true, and otherwise logs the id.
 */
using System;
using UnityEngine;

/// <summary>
/// 支付: 向计费SDK请求付款, 只有SDK回答已付款时才执行 onSuccess (发货、存档、统计都在回调里)。
/// </summary>
public class Payment : MonoBehaviour
{
    public static Payment self;

    void Awake()
    {
        self = this;
    }

    public void SetBuy(int id, Action onSuccess)
    {
        if (PaymentSDK.getInstance.Pay(id))
        {
            onSuccess();
        }
        else
        {
            Debug.Log("Payment: " + id + " unpaid");
        }
    }
}
