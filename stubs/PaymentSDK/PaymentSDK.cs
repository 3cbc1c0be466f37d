// Stand-in for the billing SDK (PaymentSDK). Nothing is charged here: every payment answers unpaid and
// GetBwc() answers false. Only a test's own call (SetPaidForTest / SetBwcForTest) changes either answer.

/// <summary>
/// 计费SDK: 付款请求和特殊用户(Bwc)查询。
/// </summary>
public class PaymentSDK
{
    static readonly PaymentSDK instance = new PaymentSDK();

    public static PaymentSDK getInstance
    {
        get { return instance; }
    }

    bool paid;
    bool bwc;

    /// <summary>
    /// 特殊用户: 显示付费购买按钮而不是领取。
    /// </summary>
    public bool GetBwc()
    {
        return bwc;
    }

    /// <summary>
    /// 请求为计费点 productId 付款; 付款成功时返回 true。
    /// </summary>
    public bool Pay(int productId)
    {
        return paid;
    }

    /// <summary>
    /// Test only: makes Pay answer paid (true) or unpaid (false).
    /// </summary>
    public void SetPaidForTest(bool paid)
    {
        this.paid = paid;
    }

    /// <summary>
    /// Test only: makes GetBwc answer bwc.
    /// </summary>
    public void SetBwcForTest(bool bwc)
    {
        this.bwc = bwc;
    }
}
