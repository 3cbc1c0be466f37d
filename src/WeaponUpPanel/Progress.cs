/*
 * Lights a row of progress dots that shows the current role's weapon level within each cycle of
 * five levels. Update polls the saved level and redraws whenever it differs from the cached value.
 * Every level change after enabling briefly pulses the newest lit dot.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using UnityEngine.UI; using DG.Tweening;
namespace WeaponUpPanel  //武器升级界面-武器进程
{
    public class Progress : MonoBehaviour
    {
        public Transform[] weaponUpProgress; public Sprite[] lightProgress; private int temLevel, selectWeaponLevel;
        private bool ShowScale;

        private void Update() { if (temLevel != Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel) { setUpProgressLight(); } }//当前武器的等级与显示存的武器等级相不同时，更新显示
        private void OnEnable() { ShowScale = false; setUpProgressLight(); }
        private void OnDisable() { setUpProgressBlack(); }

        void setUpProgressBlack()//全都是黑色进度
        {
            for (int i = 0; i < weaponUpProgress.Length; i++)
            { weaponUpProgress[i].GetComponent<Image>().sprite = lightProgress[0]; }
        }

        void setUpProgressLight()//刷新点亮进度
        {
            // Level 1 gives 0 lit dots, level 3 gives 2, level 6 gives 0 again, and level 8 gives
            // 2.
            temLevel = Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel; selectWeaponLevel = (temLevel - 1) % 5;//存储当前武器等级，计算点亮小球个数
            if (selectWeaponLevel == 0) { setUpProgressBlack(); }//全部刷新为黑色
            else
            {
                // Dots above the count are darkened, so a role with fewer steps shows only its own.
                for (int i = 0; i < weaponUpProgress.Length; i++) { weaponUpProgress[i].GetComponent<Image>().sprite = lightProgress[i < selectWeaponLevel ? 1 : 0]; }//刷新对应个数
                // ShowScale is false on the first refresh after enabling, so opening the panel
                // draws the dots without a pulse.
                if (ShowScale) { weaponUpProgress[selectWeaponLevel - 1].DOScale(Vector3.one * 1.6f, 0.2f).SetLoops(2, LoopType.Yoyo).SetUpdate(true); }
            }
            if (!ShowScale) { ShowScale = true; }
        }
    } 
}
