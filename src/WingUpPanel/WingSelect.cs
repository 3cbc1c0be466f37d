/*
 * Shows the five wing slots. ShowAll stores the chosen index in the current hero's save and then
 * raises SelectWing, or SelectNone for a negative index, so listeners read the new choice from the
 * save data.
 */
using UnityEngine;
using System;

namespace WingUpPanel
{
    /// <summary>
    /// 五个翅膀格子 "Wing0".."Wing4", 每格有选中框 "Select" 和已拥有标记 "Have"。
    /// 选中后写入当前角色的 normalWingI, 再发出 SelectWing (或 -1 时 SelectNone)。
    /// </summary>
    public class WingSelect : MonoBehaviour
    {
        public event EventHandler SelectWing;
        public event EventHandler SelectNone;

        Transform wingBtn(int i)
        {
            // The child name is built from the index, so children must be named Wing0 up to
            // WingN-1 for every entry in normalWings.
            return transform.Find("Wing" + i);
        }

        /// <summary>
        /// 刷新全部格子并选中 wingI; playSound 为玩家点选时播放选择音效。
        /// </summary>
        public void ShowAll(int wingI, bool playSound)
        {
            if (playSound)
            {
                Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
            }
            // This is written before the events fire, including -1 for no wing.
            Data.self.savePlayers[Data.self.curPlayerI].normalWingI = wingI;
            for (int i = 0; i < Data.self.normalWings.Length; i++)
            {
                wingBtn(i).Find("Select").gameObject.SetActive(i == wingI);
            }
            showAlreadHaveIma();

            if (wingI < 0)
            {
                if (SelectNone != null)
                    SelectNone(this, EventArgs.Empty);
            }
            else
            {
                if (SelectWing != null)
                    SelectWing(this, EventArgs.Empty);
            }
        }

        // 已拥有的翅膀显示标记
        public void showAlreadHaveIma()
        {
            for (int i = 0; i < Data.self.normalWings.Length; i++)
            {
                // A wing counts as owned when its stageLevel is above 0.
                wingBtn(i).Find("Have").gameObject.SetActive(Data.self.saveNormalWings[i].stageLevel > 0);
            }
        }
    }
}
