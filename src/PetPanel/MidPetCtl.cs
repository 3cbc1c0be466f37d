/*
 * showAvatar is the one place the shown pet changes. It records the index, swaps the cloned model
 * under PetPos, matches the model's layer to this panel and raises AvatarShow so listeners
 * refresh. The left and right buttons only step the index with wrap-around.
 */
using UnityEngine;
using System;
namespace PetPanel
{
    /// <summary>
    /// 宠物界面中间显示的宠物, 左右切换在全部宠物间循环。
    /// </summary>
    public class MidPetCtl : MonoBehaviour
    {
        public event EventHandler AvatarShow;

        [NonSerialized]
        public int tempSelectNum;

        public Transform PetPos;     // 宠物模型放置位置
        private Transform petTF;     // 克隆出来的宠物

        public void showAvatar(int petI)
        {
            tempSelectNum = petI;
            // PetsBuyBag 读 petSelect 决定卖哪只宠物
            UiMgr.self.petSelect = petI;

            // Destroying the previous clone keeps a single model on screen.
            if (petTF)
                Destroy(petTF.gameObject);
            petTF = Instantiate(UiMgr.self.petPrefs[petI]).transform;
            petTF.SetParent(PetPos, false);
            KV.UIDepth.UIDepthMgr.self.SetRendersDepth(gameObject, petTF.gameObject);

            if (AvatarShow != null)
                AvatarShow(this, EventArgs.Empty);
        }

        public void selectLeft()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
            // Adding Length keeps the value non-negative: with 5 pets, left from 0 gives (0 - 1 +
            // 5) % 5 = 4.
            showAvatar((tempSelectNum - 1 + Data.self.pets.Length) % Data.self.pets.Length);
        }

        public void selectRight()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
            showAvatar((tempSelectNum + 1) % Data.self.pets.Length);
        }
    }
}
