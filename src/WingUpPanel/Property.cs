/*
 * Shows the current player's HP, attack, crit and defense with the selected wing, next to the
 * values after one more wing level. setRoleProperty builds each stat the same way: a base from the
 * player level or the weapon, plus the chosen pet's buff at its level, plus the wing's stage buff
 * at the current level. For an owned wing, the next value adds one level's increment, or equals
 * the current value at max level. For an unowned wing, it previews the full buff at level 1.
 */
using UnityEngine;
using WingUpPanel;
using System;
using UnityEngine.UI;

namespace WingUpPanel
{
    public class Property : MonoBehaviour
    {
        //当前信息
        public Text curHp;
        public Text curDamage;
        public Text curCritical;
        public Text curDef;
        //下级信息
        public Text nextHp;
        public Text nextDamage;
        public Text nextCritical;
        public Text nextDef;

        /// <summary>
        /// Root of the stat display, toggled by the selector's SelectWing and SelectNone events.
        /// </summary>
        public Transform propertyTF;

        void Awake()
        {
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
            propertyTF.gameObject.SetActive(true);
            setRoleProperty();
        }

        void HideTF(object sender, EventArgs e)
        {
            propertyTF.gameObject.SetActive(false);
        }
        void setRoleProperty()
        {
            int selectRoleNum = Data.self.curPlayerI; //角色索引
            int WingI = Data.self.savePlayers[selectRoleNum].normalWingI;//翅膀索引
            int WingStageLevel = Data.self.saveNormalWings[WingI].stageLevel;//翅膀等级

            #region hp
            int hp = 0;
            // For example, maxHpBase 500 with maxHpAddWithLevel 20 at player level 10 gives 700
            // before buffs.
            hp += Data.self.players[selectRoleNum].maxHpBase + Data.self.players[selectRoleNum].maxHpAddWithLevel * Data.self.savePlayers[selectRoleNum].level;//当前角色的信息
            //宠物buff
            if (Data.self.savePetI >= 0)
            {
                // Pet buffs apply only when a pet is chosen (savePetI ≥ 0), and they are evaluated
                // at that pet's saved level.
                Buff[] petBuff = Data.self.pets[Data.self.savePetI].buffs;
                hp += (int)Data.self.GetBuffTotalNum(petBuff, Buff.Type.MaxHp, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int hpNext = 0;
            int normalWingI = Data.self.savePlayers[selectRoleNum].normalWingI;
            if (WingStageLevel > 0)//翅膀等级大于0
            {
                // The buffs come from the stage picked by the wing's saved stageI. The
                // current-level total is added into hp itself, so it counts in both columns.
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                hp += (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.MaxHp, WingStageLevel);
                // At or above the stage's maxLevel nothing more is added, so the current and next
                // columns match.
                if (WingStageLevel >= Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI].maxLevel)
                {
                    hpNext = hp;
                }
                else
                {
                    // Below max, the next value adds only the per-level increment instead of
                    // recomputing the total at level + 1.
                    hpNext = hp + (int)Data.self.GetBuffNumAddWithLevel(thisWingBuff, Buff.Type.MaxHp);
                }
            }
            else//翅膀等级为0
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                // For an unowned wing the current value has no wing buff, and the next value
                // previews the full buff at WingStageLevel + 1, which is level 1 for a wing at 0.
                hpNext += hp + (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.MaxHp, WingStageLevel + 1);
            }

            curHp.text = hp.ToString();
            nextHp.text = hpNext.ToString();
            #endregion

            #region attack
            int attack = 0;
            // This is a 0–4 step within the current weapon: levels 1, 6 and 11 give 0, and level 5
            // gives 4. C# % keeps the sign, so a weaponsLevel of 0 gives -1.
            int weaponLevel = (Data.self.savePlayers[selectRoleNum].weaponsLevel - 1) % 5;
            // Attack is the equipped weapon's attackBase plus that step times attackAddWithLevel,
            // while HP scales with the player level.
            attack += Data.self.players[selectRoleNum].weapons[Data.self.savePlayers[selectRoleNum].weaponI].attackBase + weaponLevel * Data.self.players[selectRoleNum].weapons[Data.self.savePlayers[selectRoleNum].weaponI].attackAddWithLevel;
            //宠物buff
            if (Data.self.savePetI >= 0)
            {
                Buff[] petBuff = Data.self.pets[Data.self.savePetI].buffs;
                attack += (int)Data.self.GetBuffTotalNum(petBuff, Buff.Type.Attack, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int attackNext = 0;
            if (WingStageLevel > 0)//翅膀等级大于0
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                attack += (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Attack, WingStageLevel);
                if (WingStageLevel >= Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI].maxLevel)
                {
                    attackNext = attack;
                }
                else
                {
                    attackNext = attack + (int)Data.self.GetBuffNumAddWithLevel(thisWingBuff, Buff.Type.Attack);
                }
            }
            else
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                attackNext += attack + (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Attack, WingStageLevel + 1);
            }

            curDamage.text = attack.ToString();
            nextDamage.text = attackNext.ToString();
            #endregion

            #region critical
            float critical = 0;
            // Crit uses the same weapon step and stays a float, so fractional rates survive until
            // display.
            critical += Data.self.players[selectRoleNum].weapons[Data.self.savePlayers[selectRoleNum].weaponI].critRateBase + weaponLevel * Data.self.players[selectRoleNum].weapons[Data.self.savePlayers[selectRoleNum].weaponI].critRateAddWithLevel;//当前角色的信息
            //宠物buff
            if (Data.self.savePetI >= 0)
            {
                Buff[] petBuff = Data.self.pets[Data.self.savePetI].buffs;
                critical += Data.self.GetBuffTotalNum(petBuff, Buff.Type.Critical, Data.self.savePetLevels[Data.self.savePetI]);
            }
            float criticalNext = 0;
            if (WingStageLevel > 0)//翅膀等级大于0
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                critical += Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Critical, WingStageLevel);
                if (WingStageLevel >= Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI].maxLevel)
                {
                    criticalNext = critical;
                }
                else
                {
                    criticalNext = critical + Data.self.GetBuffNumAddWithLevel(thisWingBuff, Buff.Type.Critical);
                }
            }
            else//翅膀等级为0
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                criticalNext += critical + Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Critical, WingStageLevel + 1);
            }

            // Displayed scaled by 1000 and truncated: a rate of 0.0525 shows as 52.
            curCritical.text = ((int)(critical * 1000)).ToString();
            nextCritical.text = ((int)(criticalNext * 1000)).ToString();
            #endregion

            #region def
            int def = 0;
            // Defense comes from UiMgr.PlayerProperty rather than Data.players; it scales with
            // player level and is truncated to int.
            def += (int)(UiMgr.self.PlayerProperty[selectRoleNum].maxDefenseBase + UiMgr.self.PlayerProperty[selectRoleNum].DefenseAddWithLevel * Data.self.savePlayers[selectRoleNum].level);
            //宠物buff
            if (Data.self.savePetI >= 0)
            {
                Buff[] petBuff = Data.self.pets[Data.self.savePetI].buffs;
                def += (int)Data.self.GetBuffTotalNum(petBuff, Buff.Type.Defense, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int defNext = 0;
            if (WingStageLevel > 0)//翅膀等级大于0
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                def += (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Defense, WingStageLevel);
                if (WingStageLevel >= Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI].maxLevel)
                {
                    defNext = def;
                }
                else
                {
                    defNext = def + (int)Data.self.GetBuffNumAddWithLevel(thisWingBuff, Buff.Type.Defense);
                }
            }
            else
            {
                Buff[] thisWingBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                defNext += def + (int)Data.self.GetBuffTotalNum(thisWingBuff, Buff.Type.Defense, WingStageLevel + 1);
            }

            curDef.text = def.ToString();
            nextDef.text = defNext.ToString();
            #endregion
        }
    }
}
