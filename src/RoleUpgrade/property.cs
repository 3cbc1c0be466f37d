/*
 * Fills the role upgrade panel's current and next-level HP, defense and skill damage texts.
 * setRoleProperty runs on enable and again each time the upgrade button control raises
 * SuccessAction, so the numbers follow every upgrade. HP and defense each add the equipped pet's
 * buffs, the equipped wing's stage buffs, and the role's base value plus per-level growth. The
 * next value adds one level of growth unless the level has reached RoleMaxlevel, in which case it
 * equals the current value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RoleUpgrade
{
    public class property : MonoBehaviour
    {
        public Text curHp;
        public Text curSkillHurt;
        public Text curDefense;

        public Text nextHp;
        public Text nextSkillHurt;
        public Text nextDefense;

        void Awake()
        {
            // Subscribes through UiMgr.self.roleUpgrade, so that object must already be reachable
            // when this component wakes.
            UiMgr.self.roleUpgrade.btnCtl.SuccessAction+=setRoleProperty;
        }

        void OnEnable()
        {
            setRoleProperty(null,EventArgs.Empty);
        }

        void setRoleProperty(object sender,EventArgs e)
        {
            int _curPlayerI=Data.self.curPlayerI;
            int _lvl = Data.self.savePlayers[_curPlayerI].level;
            int _wing = Data.self.savePlayers[_curPlayerI].normalWingI;
            
            int _roleMaxlevel = UiMgr.self.PlayerProperty[_curPlayerI].RoleMaxlevel;
            int _curRoleHp = 0;
        
            Buff[] savePetBuffs;
            // A negative savePetI means no pet is equipped, and no pet buff is added.
            if(Data.self.savePetI>=0)
            {
                savePetBuffs = Data.self.pets[Data.self.savePetI].buffs;
                _curRoleHp += (int)Data.self.GetBuffTotalNum(savePetBuffs, Buff.Type.MaxHp, Data.self.savePetLevels[Data.self.savePetI]);
            } 

            // Wing buffs count only when a wing index of 0 or more is set and its stage level is
            // above 0; the buffs come from the saved stage and scale with the stage level.
            if (_wing>=0 && Data.self.saveNormalWings[_wing].stageLevel > 0)
            {
                Buff[] buffs = Data.self.normalWings[_wing]._stages[Data.self.saveNormalWings[_wing].stageI]._buffs;
                _curRoleHp += (int)Data.self.GetBuffTotalNum(buffs, Buff.Type.MaxHp, Data.self.saveNormalWings[_wing].stageLevel);
            }


            // Example: maxHpBase 100, maxHpAddWithLevel 10, level 3 and 25 from buffs gives 155;
            // the next value is 165, or 155 at the maximum level.
            _curRoleHp += Data.self.players[_curPlayerI].maxHpBase + (Data.self.players[_curPlayerI].maxHpAddWithLevel * Data.self.savePlayers[_curPlayerI].level);
            int _nextRoleHp = _lvl >= _roleMaxlevel ? _curRoleHp : _curRoleHp + Data.self.players[_curPlayerI].maxHpAddWithLevel;
            curHp.text = _curRoleHp.ToString();
            nextHp.text = _nextRoleHp.ToString();
            
            int _curDefense = 0;

            if(Data.self.savePetI>=0)
            {
                savePetBuffs = Data.self.pets[Data.self.savePetI].buffs;
                _curDefense += (int)Data.self.GetBuffTotalNum(savePetBuffs, Buff.Type.Defense, Data.self.savePetLevels[Data.self.savePetI]);
            } 

            if (_wing>=0 &&Data.self.saveNormalWings[_wing].stageLevel > 0)
            {
                Buff[] buffs = Data.self.normalWings[_wing]._stages[Data.self.saveNormalWings[_wing].stageI]._buffs;
                _curDefense += (int)Data.self.GetBuffTotalNum(buffs, Buff.Type.Defense, Data.self.saveNormalWings[_wing].stageLevel);
            }

            // Defense base and growth come from UiMgr.self.PlayerProperty rather than from
            // Data.self.players as HP does, and the float sum is truncated to int.
            _curDefense += (int)(UiMgr.self.PlayerProperty[_curPlayerI].maxDefenseBase + (UiMgr.self.PlayerProperty[_curPlayerI].DefenseAddWithLevel * Data.self.savePlayers[_curPlayerI].level));
            int _nextDefense = _lvl >= _roleMaxlevel ? _curDefense : _curDefense + (int)UiMgr.self.PlayerProperty[_curPlayerI].DefenseAddWithLevel;
            curDefense.text = _curDefense.ToString();
            nextDefense.text = _nextDefense.ToString();

            // Skill damage has no buff terms; it starts from the current value in playerPowers and
            // stays a float in the display.
            float _curSkillHurt = UiMgr.self.playerPowers[_curPlayerI].curSkillHurt;
            float _nextSkillHurt = _curSkillHurt + UiMgr.self.PlayerProperty[_curPlayerI].SkillHurtAddWithLevel;
            _nextSkillHurt = _lvl < _roleMaxlevel ? _nextSkillHurt : _curSkillHurt;
            curSkillHurt.text = _curSkillHurt.ToString();
            nextSkillHurt.text = _nextSkillHurt.ToString();
            
        }
    }
}
