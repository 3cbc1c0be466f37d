/*
 * Displays models of the selected player's current weapon and the next one, in two slots. Update
 * rebuilds both whenever Data.self.curPlayerI or that player's weaponI differs from the cached
 * indexes. Each rebuild destroys the old clones first.
 */
using UnityEngine;
using KV.UIDepth;

namespace WeaponUpPanel
{
    public class Weapons : MonoBehaviour
    {
        public WeaponPrefab weaponPrefab;
        public Transform[] WeaponPos;

        /// <summary>
        /// Starting at -1 makes the player check differ on the first Update. The second check is
        /// then skipped and the models get built.
        /// </summary>
        private int selectRoleNum = -1;
        private int selectWeaponNum = -1;
        private int WeaponLevel;
        /// <summary>
        /// Slot 0 holds the current weapon's model, and slot 1 holds the next one.
        /// </summary>
        private Transform[] WeaponsClone = new Transform[2];

        void Update()
        {
            if (selectRoleNum != Data.self.curPlayerI || selectWeaponNum != Data.self.savePlayers[selectRoleNum].weaponI)
            {
                showWeapon();
            }
        }

        /// <summary>
        /// 动态生成武器
        /// </summary>
        void showWeapon()
        {
            selectRoleNum = Data.self.curPlayerI;
            selectWeaponNum = Data.self.savePlayers[selectRoleNum].weaponI;
            for (int i = 0; i < 2; ++i)
            {
                if (WeaponsClone[i] != null)
                {
                    Destroy(WeaponsClone[i].gameObject);
                }

                // Index 5 is clamped to 4, so weapon 4 shows the same model in both slots.
                WeaponsClone[i] = Instantiate(weaponPrefab.Prefabs[selectRoleNum].WeaponPrefabs[selectWeaponNum + i != 5 ? selectWeaponNum + i : 4]);
                // Passing false keeps the prefab's local position, rotation and scale under the
                // slot.
                WeaponsClone[i].SetParent(WeaponPos[i],  false);
                UIDepthMgr.self.SetRendersDepth(gameObject, WeaponsClone[i].gameObject);
            }
        }

        /// <summary>
        /// Serializable so the prefab table can be filled in the inspector. Prefabs is indexed by
        /// player and WeaponPrefabs by weapon.
        /// </summary>
        [System.Serializable]
        public class WeaponPrefab
        {
            public RoleWeaponPrefab[] Prefabs;
        }

        [System.Serializable]
        public class RoleWeaponPrefab
        {
            public Transform[] WeaponPrefabs;
        }
    }
}
