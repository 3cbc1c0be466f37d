/*
 * Computes and displays the current and next-level HP, attack, crit and defense of the current
 * player with the wing chosen in the wing-upgrade panel. It refreshes on enable and after each
 * successful upgrade. Each stat sums a player or weapon base, the equipped pet's buffs and the
 * wing stage's buffs at its current level. The next value adds one level's increment, stays
 * unchanged at the stage's max level, or uses the level-1 total when the wing is at level 0. All
 * inputs are read from Data.self and UiMgr.self.wingUpgrade.curWingI.
 */
using UnityEngine;
using UnityEngine.UI;
namespace WingUpgrade
{
    public class property : MonoBehaviour
    {
        public Text curHp;
        public Text curAttackHurt;
        public Text curCritHurt;
        public Text curDefense;

        public Text nextHp;
        public Text nextAttackHurt;
        public Text nextCritHurt;
        public Text nextDefense;
        void Awake()
        {
            // Registered once in Awake, so enabling the panel again does not add more
            // subscriptions; the handler re-reads every value after an upgrade.
            UiMgr.self.wingUpgrade.upgradeNeed.SuccessAction += setRoleProperty;
        }
        void OnEnable()
        {
            // WingUpgrade.GetValue sets curWingI before it activates this object, so the wing read
            // here is the one being shown.
            setRoleProperty(null, System.EventArgs.Empty);

        }
        void setRoleProperty(object sender, System.EventArgs e)
        {
            int curPlayerI = Data.self.curPlayerI;
            int cureWingI = UiMgr.self.wingUpgrade.curWingI;
            // A stageLevel of 0 means the wing's current stage has no levels yet; each stat's else
            // branch handles that case.
            int curLevel = Data.self.saveNormalWings[cureWingI].stageLevel;
            int roleHpCur = 0;
            // HP base grows linearly with player level, e.g. base 100, add 10, level 3 gives 100 +
            // 10 * 3 = 130.
            roleHpCur += Data.self.players[curPlayerI].maxHpBase + Data.self.players[curPlayerI].maxHpAddWithLevel * Data.self.savePlayers[curPlayerI].level;

            // A negative savePetI means no pet is equipped, so pet buffs are skipped.
            if (Data.self.savePetI >= 0)
            {
                var buffs = Data.self.pets[Data.self.savePetI].buffs;

                roleHpCur += (int)Data.self.GetBuffTotalNum(buffs, Buff.Type.MaxHp, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int roleHpNext = 0;


            Buff[] cureWingBuffs;
            // Leveled wing: add its buffs at curLevel; the next value adds one level's increment,
            // or stays equal once curLevel reaches the stage's maxLevel.
            if (curLevel > 0)
            {
                cureWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleHpCur += (int)Data.self.GetBuffTotalNum(cureWingBuffs, Buff.Type.MaxHp, curLevel);
                if (curLevel < Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI].maxLevel)
                {
                    roleHpNext = roleHpCur + (int)Data.self.GetBuffNumAddWithLevel(cureWingBuffs, Buff.Type.MaxHp);
                }
                else
                {
                    roleHpNext = roleHpCur;
                }
            }
            else
            {
                // At level 0 the wing adds nothing to the current value, and the next value shows
                // the total buff at level 1; roleHpNext starts at 0, so the += acts as an
                // assignment.
                Buff[] nextWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleHpNext += roleHpCur + (int)Data.self.GetBuffTotalNum(nextWingBuffs, Buff.Type.MaxHp, curLevel + 1);
            }

            curHp.text = roleHpCur.ToString();
            nextHp.text = roleHpNext.ToString();


            int roleAttackCur = 0;
            // weaponStep cycles from 0 to 4 as weaponsLevel rises: level 1 gives 0, level 5 gives
            // 4, level 6 gives 0 again.
            int weaponStep = (Data.self.savePlayers[curPlayerI].weaponsLevel - 1) % 5;
            roleAttackCur += Data.self.players[curPlayerI].weapons[Data.self.savePlayers[curPlayerI].weaponI].attackBase + weaponStep * Data.self.players[curPlayerI].weapons[Data.self.savePlayers[curPlayerI].weaponI].attackAddWithLevel;
            if (Data.self.savePetI >= 0)
            {
                var buffs = Data.self.pets[Data.self.savePetI].buffs;
                roleAttackCur += (int)Data.self.GetBuffTotalNum(buffs, Buff.Type.Attack, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int roleAttackNext = 0;


            // Same three cases as HP, using Attack buffs; cureWingBuffs is reassigned to the same
            // stage's buff array.
            if (curLevel > 0)
            {
                cureWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleAttackCur += (int)Data.self.GetBuffTotalNum(cureWingBuffs, Buff.Type.Attack, curLevel);
                if (curLevel < Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI].maxLevel)
                {
                    roleAttackNext = roleAttackCur + (int)Data.self.GetBuffNumAddWithLevel(cureWingBuffs, Buff.Type.Attack);
                }
                else
                {
                    roleAttackNext = roleAttackCur;
                }
            }
            else
            {
                Buff[] nextWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleAttackNext += roleAttackCur + (int)Data.self.GetBuffTotalNum(nextWingBuffs, Buff.Type.Attack, curLevel + 1);
            }
            curAttackHurt.text = roleAttackCur.ToString();
            nextAttackHurt.text = roleAttackNext.ToString();


            float cirticalHurt = 0;
            // Crit uses the same weaponStep as attack, so it also resets every five weapon levels.
            cirticalHurt += Data.self.players[curPlayerI].weapons[Data.self.savePlayers[curPlayerI].weaponI].critRateBase + weaponStep * Data.self.players[curPlayerI].weapons[Data.self.savePlayers[curPlayerI].weaponI].critRateAddWithLevel;
            if (Data.self.savePetI >= 0)
            {
                var buffs = Data.self.pets[Data.self.savePetI].buffs;
                cirticalHurt += Data.self.GetBuffTotalNum(buffs, Buff.Type.Critical, Data.self.savePetLevels[Data.self.savePetI]);
            }
            float nextCirticalHurt = 0;


            // Same three cases for Critical buffs, kept as floats so fractional rates are not lost
            // before display.
            if (curLevel > 0)
            {
                cureWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                cirticalHurt += Data.self.GetBuffTotalNum(cureWingBuffs, Buff.Type.Critical, curLevel);
                if (curLevel < Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI].maxLevel)
                {
                    nextCirticalHurt = cirticalHurt + Data.self.GetBuffNumAddWithLevel(cureWingBuffs, Buff.Type.Critical);
                }
                else
                {
                    nextCirticalHurt = cirticalHurt;
                }
            }
            else
            {
                Buff[] nextWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                nextCirticalHurt += cirticalHurt + Data.self.GetBuffTotalNum(nextWingBuffs, Buff.Type.Critical, curLevel + 1);
            }
            // Crit is held as a fraction; scaling by 1000 and truncating shows, e.g., 0.0255 as
            // 25.
            curCritHurt.text = ((int)(cirticalHurt * 1000)).ToString();
            nextCritHurt.text = ((int)(nextCirticalHurt * 1000)).ToString();
            int roleDefCur = 0;
            // Defense base comes from UiMgr.PlayerProperty rather than Data.players; it is scaled
            // by player level and the product is cast to int.
            roleDefCur += (int)(UiMgr.self.PlayerProperty[curPlayerI].maxDefenseBase + UiMgr.self.PlayerProperty[curPlayerI].DefenseAddWithLevel * Data.self.savePlayers[curPlayerI].level);

            if (Data.self.savePetI >= 0)
            {
                Buff[] buffs = Data.self.pets[Data.self.savePetI].buffs;
                roleDefCur += (int)Data.self.GetBuffTotalNum(buffs, Buff.Type.Defense, Data.self.savePetLevels[Data.self.savePetI]);
            }
            int roleDefNext = 0;


            // Same three cases again for Defense buffs, each wing term cast to int before it is
            // added.
            if (curLevel > 0)
            {
                cureWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleDefCur += (int)Data.self.GetBuffTotalNum(cureWingBuffs, Buff.Type.Defense, curLevel);
                if (curLevel < Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI].maxLevel)
                {
                    roleDefNext = roleDefCur + (int)Data.self.GetBuffNumAddWithLevel(cureWingBuffs, Buff.Type.Defense);
                }
                else
                {
                    roleDefNext = roleDefCur;
                }
            }
            else
            {
                Buff[] nextWingBuffs = Data.self.normalWings[cureWingI]._stages[Data.self.saveNormalWings[cureWingI].stageI]._buffs;
                roleDefNext += roleDefCur + (int)Data.self.GetBuffTotalNum(nextWingBuffs, Buff.Type.Defense, curLevel + 1);
            }
            curDefense.text = roleDefCur.ToString();
            nextDefense.text = roleDefNext.ToString();

        }
    }
}
