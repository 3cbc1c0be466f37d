using UnityEngine;

/*只有 AdvanceBtn 引用这个命名空间; 日志的类型都在全局*/
namespace Logments
{
}

/// <summary>
/// 统计日志: 页面跳转和充值, 写到 Debug.Log。
/// </summary>
public class Logment : MonoBehaviour
{
    public static Logment self;

    void Awake()
    {
        self = this;
    }

    public void setPageGoto(PageLog log)
    {
        Debug.Log("PageLog " + log.type + ": " + log.OriPage + " -> " + log.GoalPage + " " + log.remark);
    }

    public void setCharge(ChargeLog log)
    {
        Debug.Log("ChargeLog: " + log.sdkId);
    }
}

/// <summary>
/// 页面跳转: 从 OriPage 到 GoalPage。
/// </summary>
public class PageLog
{
    public int type;
    public string OriPage = string.Empty;
    public string GoalPage;
    public string remark;
}

/// <summary>
/// 充值: 计费点 sdkId。
/// </summary>
public class ChargeLog
{
    public int sdkId;

    public ChargeLog(int sdkId)
    {
        this.sdkId = sdkId;
    }
}
