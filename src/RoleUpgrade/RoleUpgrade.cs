/*
 * Drives the role upgrade panel. On enable it reads the current player's weapon and wing indices
 * from saved data, rebuilds the role model with its weapon and wing under RolePos, and pushes a
 * close callback onto the shared panel stack. When btnCtl raises SuccessAction, a growth effect is
 * spawned on the model and its animator is triggered. While a tutorial is running, the tutorial
 * panel is hidden on open and shown again, with its hand hint, on close.
 */
using UnityEngine;

namespace RoleUpgrade
{
    public class RoleUpgrade : MonoBehaviour
    {
        public Transform RolePos;

        private int curPlayerI;

        private int curWeaponI;

        private int curWingI;

        private Transform RoleTF;

        private Transform[] Weapon;

        private Transform Wing;

        public GameObject GrowEffect;

        private Animator _animator;

        public BtnCtl btnCtl;

        private GameObject growEff;

        private void Awake()
        {
            // Subscribed once in Awake, so the effect handler stays attached across every enable
            // and disable cycle.
            btnCtl.SuccessAction+=CreateEff;
        }

        void OnEnable()
        {
            // GetValue must run before CloneTF, because CloneTF clones using the indices GetValue
            // stores.
            GetValue();
            CloneTF();
            UiMgr.self.PanelAction.Add(() => { close(); });
            if(UiMgr.self.teachPanel.isTeaching)
            {
                UiMgr.self.teachPanel.gameObject.SetActive(false);
            }
        }

        void OnDisable()
        {
            // Clears isFromStrong whenever the panel is disabled, whatever closed it.
            UiMgr.self.isFromStrong = false;
            if(UiMgr.self.PanelAction.Count>=1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
        }

        void CloneTF()
        {
            if (RoleTF)
            {
                Destroy(RoleTF.gameObject);
            }
            RoleTF = UiMgr.self.CloneRole(curPlayerI, RolePos, transform);

            // The array is sized from the clone's FindPos weapon slots and is then replaced by the
            // array that CloneWeapon returns.
            int weaponCount = RoleTF.GetComponent<FindPos>().WeaponPos.Length;
            Weapon = new Transform[weaponCount];
            for (int i = 0; i < weaponCount; i++)
            {

                if (Weapon[i])
                {
                    Destroy(Weapon[i].gameObject);
                }
            }
            Weapon = UiMgr.self.CloneWeapon(curPlayerI, curWeaponI, RoleTF, transform);

            if (Wing)
            {
                Destroy(Wing.gameObject);
            }
            Wing = UiMgr.self.CloneWing(curPlayerI, curWingI, RoleTF,transform);
        }

        void GetValue()
        {
            curPlayerI = Data.self.curPlayerI;
            curWeaponI = Data.self.savePlayers[curPlayerI].weaponI;
            curWingI = Data.self.savePlayers[curPlayerI].normalWingI;
        }

        void CreateEff(object sender,System.EventArgs e)
        {
            // SetParent is called with worldPositionStays false, so the effect's local position
            // under RoleTF becomes the value RoleTF.localPosition had.
            growEff = Instantiate(GrowEffect, RoleTF.transform.localPosition, Quaternion.identity);
            KV.UIDepth.UIDepthMgr.self.SetRendersDepth(gameObject, growEff);
            growEff.transform.SetParent(RoleTF,false);
            _animator = RoleTF.GetComponentInChildren<Animator>();
            // A trigger named "3" must exist on the first Animator found among the role's
            // children.
            _animator.SetTrigger("3");
        }

        public void close()
        {
            // Closing also clears isFromSelectRole before hiding the panel.
            UiMgr.self.isFromSelectRole = false;
            gameObject.SetActive(false);
            if(UiMgr.self.teachPanel.isTeaching==true)
            {
                UiMgr.self.teachPanel.gameObject.SetActive(true);
                UiMgr.self.teachPanel.handDoScale.gameObject.SetActive(true);
            }
        }

        public void OpenPanel()
        {
            gameObject.SetActive(true);
        }
    }
}
