using System;
using UnityEngine;

/// <summary>
/// On each hero model of the select-role carousel: shows the hero dark when it is not in front,
/// and puts the hero's current weapon and wing on the model when asked.
/// </summary>
public class RoleWeaAndWing : MonoBehaviour
{
    [NonSerialized]
    public bool isBlack;
    private Transform[] weapons;
    private Transform wing;

    /// <summary>
    /// 显黑阴影
    /// </summary>
    public void ShowBlack(bool isBlack, bool isCloneWeapon, bool isCloneWing)
    {
        this.isBlack = isBlack;
        // The model sits under the carousel slot UIPlayer[i] of hero i.
        int playerI = Array.IndexOf(UiMgr.self.selectRolePanel.roles.UIPlayer, transform.parent);
        Transform uiRoot = UiMgr.self.selectRolePanel.roles.transform;
        if (isCloneWeapon)
        {
            if (weapons != null)
            {
                for (int i = 0; i < weapons.Length; i++)
                {
                    if (weapons[i])
                        Destroy(weapons[i].gameObject);
                }
            }
            weapons = UiMgr.self.CloneWeapon(playerI, Data.self.savePlayers[playerI].weaponI, transform, uiRoot);
        }
        if (isCloneWing)
        {
            if (wing)
                Destroy(wing.gameObject);
            // 没有翅膀(-1)时返回null
            wing = UiMgr.self.CloneWing(playerI, Data.self.savePlayers[playerI].normalWingI, transform, uiRoot);
        }
    }
}
