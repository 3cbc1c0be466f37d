// Stand-in for the activity SDK (AldeniaSDK) behind AldeniaSDKMgr. It shows no activity panel; it only
// records the ids it was asked to show.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动SDK: 显示活动/推广面板。
/// </summary>
public class AldeniaSDKMgr : MonoBehaviour
{
    public static AldeniaSDKMgr self;

    /*被要求显示过的活动面板, 按顺序*/
    public List<int> shownActivityIds = new List<int>();

    void Awake()
    {
        self = this;
    }

    public void showActivityPanel(int id)
    {
        shownActivityIds.Add(id);
    }
}
