/*
 * Runs the wing choice screen between hero selection and chapter selection. While shown, it pushes
 * itself onto the UiMgr back stacks and marks isFromWingSelect. Next either sends an unowned wing
 * to a purchase step or goes straight to chapter selection.
 */
using UnityEngine;

namespace WingUpPanel
{
    /// <summary>
    /// 翅膀选择界面: 选择角色之后、选关之前。wingselect 选翅膀, pet 进入宠物, Next 进入选关。
    /// </summary>
    public class WingUpPanel : MonoBehaviour
    {
        public WingSelect wingselect;
        public Pet pet;

        void OnEnable()
        {
            UiMgr.self.isFromWingSelect = true;
            UiMgr.self.UiPos.Add(LogUiPos.WingUp);
            // A back press while this panel is on top closes it through Back. OnDisable pops the
            // entry again.
            UiMgr.self.PanelAction.Add(() => { Back(); });
            // 新手引导(VipWing)时引导层不隐藏: 隐藏会让它的 outPanel 弹掉本界面刚放上的按键
            wingselect.ShowAll(Data.self.savePlayers[Data.self.curPlayerI].normalWingI, false);
        }

        // 第一次打开时子物体的Awake可能晚于OnEnable, 在这里再选一次让各部分都收到事件
        void Start()
        {
            wingselect.ShowAll(Data.self.savePlayers[Data.self.curPlayerI].normalWingI, false);
        }

        void OnDisable()
        {
            UiMgr.self.isFromWingSelect = false;
            // Clearing isNextWing here ends a pending buy-then-continue flow however the panel
            // closes.
            UiMgr.self.isNextWing = false;
            if (UiMgr.self.UiPos.Count >= 1)
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            if (UiMgr.self.PanelAction.Count >= 1)
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }

        /* 回退: 关闭后回到下面的界面(选择角色或变强) */
        public void Back()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            gameObject.SetActive(false);
        }

        /* 下一步: 选中的翅膀未拥有时先给出购买, 然后进入选关 */
        public void Next()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            int wingI = Data.self.savePlayers[Data.self.curPlayerI].normalWingI;
            // No wing (-1) and owned wings go straight to chapter selection.
            if (wingI >= 0 && Data.self.saveNormalWings[wingI].stageLevel <= 0)
            {
                // 特殊用户走购买界面, 关闭后由 WingBuyBag.close 进入选关
                if (UiMgr.self.isSpecialUser)
                {
                    UiMgr.self.isNextWing = true;
                    UiMgr.self.wingBuyBag.gameObject.SetActive(true);
                    return;
                }
                // Normal users get buyWingNext and still continue to chapter selection on the next
                // line.
                BtnAndNeed.self.buyWingNext();
            }
            goCapter();
        }

        void goCapter()
        {
            gameObject.SetActive(false);
            // The hero selection panel is also hidden so only the chapter screen remains.
            UiMgr.self.selectRolePanel.gameObject.SetActive(false);
            UiMgr.self.capterPanel.capter.goSelectChapter();
        }
    }
}
