/*
 * Shows the current and next-upgrade damage, critical and arp values of the selected player's
 * weapon, plus that player's fighting power. Awake fills the texts once. Update refills them
 * whenever Data.self.curPlayerI or that player's weaponsLevel no longer matches the cached
 * selectRoleNum and tempLvl. Damage and critical add the pet and wing buff totals to the weapon's
 * base value plus its per-step growth, all read from Data.self. Arp takes its figures from
 * UiMgr.self.PlayerProperty instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WeaponUpPanel
{
    public class PropertyAndPower : MonoBehaviour
    {
        private int selectRoleNum;
        private int normalWingI;
        private int selectWeaponNum;
        /// <summary>
        /// Cached weaponsLevel; Update compares it with the live value to notice an upgrade.
        /// </summary>
        private int tempLvl;
        /// <summary>
        /// Step within the current weapon, from 0 to 4, derived in setRoleProperty.
        /// </summary>
        private int selectWeaponLevel;

        public Text curDamage;
        public Text curCritical;
        public Text curArp;
        public Text nextDamage;
        public Text nextCritical;
        public Text nextArp;

        /// <summary>
        /// Digit images that UiMgr.SetImageNumber fills with the fighting power.
        /// </summary>
        public Image[] powerNumSmall;

        void Awake()
        {
            setRoleProperty();
        }

        void Update()
        {
            // A player switch or a level change made elsewhere triggers a full recompute. Awake
            // has already filled the cached values before the first Update runs.
            if (selectRoleNum != Data.self.curPlayerI || tempLvl != Data.self.savePlayers[selectRoleNum].weaponsLevel)
            {
                setRoleProperty();
            }
        }

        void setRoleProperty()
        {
            selectRoleNum = Data.self.curPlayerI;
            normalWingI = Data.self.savePlayers[selectRoleNum].normalWingI;
            selectWeaponNum = Data.self.savePlayers[selectRoleNum].weaponI;
            tempLvl = Data.self.savePlayers[selectRoleNum].weaponsLevel;
            // Levels run in blocks of five per weapon. Level 7 gives (7 - 1) % 5 = 1, and level 5
            // gives 4, the last step of its block.
            selectWeaponLevel = (tempLvl - 1) % 5;
            int petAndWingAttack = 0;
            int tempCurDamage = 0;
            int tempNextDamage = 0;
            // A negative savePetI means no pet, so only a saved pet adds its attack buffs, at its
            // saved level. Each source's total is truncated to int before it is summed.
            if (Data.self.savePetI >= 0)
            {
                Buff[] petAttackBuff = Data.self.pets[Data.self.savePetI].buffs;
                petAndWingAttack += (int)Data.self.GetBuffTotalNum(petAttackBuff, Buff.Type.Attack, Data.self.savePetLevels[Data.self.savePetI]);
            }
            // The wing bonus counts only when a wing is chosen and its stage level is above zero.
            // The buffs come from the saved stage.
            if (normalWingI >= 0 && Data.self.saveNormalWings[normalWingI].stageLevel > 0)
            {
                Buff[] wingAttackBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                petAndWingAttack += (int)Data.self.GetBuffTotalNum(wingAttackBuff, Buff.Type.Attack, Data.self.saveNormalWings[normalWingI].stageLevel);
            }
            // Example: at level 7 with attackBase 100, attackAddWithLevel 10 and a bonus of 5,
            // damage is 5 + 100 + 10 × 1 = 115.
            tempCurDamage = petAndWingAttack + Data.self.players[selectRoleNum].weapons[selectWeaponNum].attackBase + Data.self.players[selectRoleNum].weapons[selectWeaponNum].attackAddWithLevel * selectWeaponLevel;
            // Level 25 and above has no next upgrade, so the next value repeats the current one.
            if (tempLvl >= 25)
            {
                tempNextDamage = tempCurDamage;
            }
            else if (selectWeaponLevel == 4)
            {
                // At the last step the next upgrade moves to weapon index + 1. There tempLvl % 5
                // is 0 (for example 10 % 5), so the next value is that weapon's base plus the
                // bonus.
                tempNextDamage = petAndWingAttack + Data.self.players[selectRoleNum].weapons[selectWeaponNum + 1].attackBase + Data.self.players[selectRoleNum].weapons[selectWeaponNum + 1].attackAddWithLevel * (tempLvl % 5);
            }
            else
            {
                // Otherwise the next value is one more step of growth on the same weapon.
                tempNextDamage = tempCurDamage + Data.self.players[selectRoleNum].weapons[selectWeaponNum].attackAddWithLevel;
            }
            curDamage.text = tempCurDamage.ToString();
            nextDamage.text = tempNextDamage.ToString();


            // Critical follows the damage logic but keeps the buff totals as floats.
            float petAndWingCritical = 0f;
            float tempCurCritical = 0f;
            float tempNextCritical = 0f;
            if (Data.self.savePetI >= 0)
            {
                Buff[] petCriticalBuff = Data.self.pets[Data.self.savePetI].buffs;
                petAndWingCritical += Data.self.GetBuffTotalNum(petCriticalBuff, Buff.Type.Critical, Data.self.savePetLevels[Data.self.savePetI]);
            }
            if (normalWingI >= 0 && Data.self.saveNormalWings[normalWingI].stageLevel > 0)
            {
                Buff[] wingCriticalBuff = Data.self.normalWings[normalWingI]._stages[Data.self.saveNormalWings[normalWingI].stageI]._buffs;
                petAndWingCritical += Data.self.GetBuffTotalNum(wingCriticalBuff, Buff.Type.Critical, Data.self.saveNormalWings[normalWingI].stageLevel);
            }
            tempCurCritical = petAndWingCritical + Data.self.players[selectRoleNum].weapons[selectWeaponNum].critRateBase + Data.self.players[selectRoleNum].weapons[selectWeaponNum].critRateAddWithLevel * selectWeaponLevel;
            if (tempLvl >= 25)
            {
                tempNextCritical = tempCurCritical;
            }
            else if (selectWeaponLevel == 4)
            {
                tempNextCritical = petAndWingCritical + Data.self.players[selectRoleNum].weapons[selectWeaponNum + 1].critRateBase + Data.self.players[selectRoleNum].weapons[selectWeaponNum + 1].critRateAddWithLevel * (tempLvl % 5);
            }
            else
            {
                tempNextCritical = tempCurCritical + Data.self.players[selectRoleNum].weapons[selectWeaponNum].critRateAddWithLevel;
            }
            // Critical is shown multiplied by 1000 and truncated, so 0.0525 displays as 52.
            curCritical.text = ((int)(tempCurCritical * 1000)).ToString();
            nextCritical.text = ((int)(tempNextCritical * 1000)).ToString();

            float tempArpBase = UiMgr.self.PlayerProperty[selectRoleNum].WeaponProperty[selectWeaponNum].arpBase;
            float tempArpAddLevel = UiMgr.self.PlayerProperty[selectRoleNum].WeaponProperty[selectWeaponNum].arpAddWithLevel;
            float tempNextArp = 0f;
            // Unlike damage, arp grows with the full tempLvl rather than the step. Level 7 with
            // arpBase 3 and arpAddWithLevel 0.5 gives (int)6.5 = 6.
            int tempCurArp = (int)(tempArpBase + tempLvl * tempArpAddLevel);
            if (tempLvl >= 25)
            {
                tempNextArp = tempCurArp;
            }
            else if (selectWeaponLevel == 4)
            {
                tempArpBase = UiMgr.self.PlayerProperty[selectRoleNum].WeaponProperty[selectWeaponNum + 1].arpBase;
                tempArpAddLevel = UiMgr.self.PlayerProperty[selectRoleNum].WeaponProperty[selectWeaponNum + 1].arpAddWithLevel;
                // At a block end the next weapon's figures are used with tempLvl + 1, the level
                // the upgrade reaches.
                tempNextArp = (int)(tempArpBase + (tempLvl + 1) * tempArpAddLevel);
            }
            else
            {
                // tempNextArp stays a float here, so a fractional growth value appears in the
                // text.
                tempNextArp = tempCurArp + tempArpAddLevel;
            }
            curArp.text = tempCurArp.ToString();
            nextArp.text = tempNextArp.ToString();

            // Fighting power comes precomputed from UiMgr.self.playerPowers and is drawn as green
            // sprite digits into powerNumSmall.
            UiMgr.self.SetImageNumber(UiMgr.self.playerPowers[selectRoleNum].FightingPower, powerNumSmall, UiMgr.NumSpriteEnum.Green, false, false);
        }
    }
}
