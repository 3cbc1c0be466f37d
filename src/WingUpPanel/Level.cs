/*
 * Shows the selected wing's name and its stage level as red sprite digits while a wing is
 * selected, and hides both on SelectNone. ShowTF uses the current player's normalWingI to index
 * WingNames, so that array must cover every wing index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WingUpPanel;

namespace WingUpPanel
{
    public class Level : MonoBehaviour
    {
        public Text NameText;              // 名字
        public Image wingLvlIma;
        public Image[] wingLvl;
        /// <summary>
        /// BtnAndNeed.Intensify also reads this array for its purchase confirmation text.
        /// </summary>
        public string[] WingNames;        // 翅膀名字图片文字

        public static Level self;
        void Awake()
        {
            self = this;
            UiMgr.self.wingUpPanel.wingselect.SelectNone += HideTF;
            UiMgr.self.wingUpPanel.wingselect.SelectWing += ShowTF;
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
        void ShowTF(object sender, EventArgs e)
        {
            int selectRoleNum = Data.self.curPlayerI;
            int WingI = Data.self.savePlayers[selectRoleNum].normalWingI;
            int WingStageLevel = Data.self.saveNormalWings[WingI].stageLevel;


            NameText.gameObject.SetActive(true);
            NameText.text = WingNames[WingI];

            // At level 0 or below the wing is not owned, so no level number is shown.
            if (WingStageLevel <= 0)
            {
                wingLvlIma.gameObject.SetActive(false);
            }
            else
            {
                wingLvlIma.gameObject.SetActive(true);
                UiMgr.self.SetImageNumber(WingStageLevel, wingLvl, UiMgr.NumSpriteEnum.Red);
            }
        }

        void HideTF(object sender, EventArgs e)
        {
            NameText.gameObject.SetActive(false);
            wingLvlIma.gameObject.SetActive(false);
        }
    }

}
