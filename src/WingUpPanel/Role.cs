/*
 * Shows a clone of the current player's character in the wing panel and attaches a clone of the
 * selected wing to it. Either selector event clones the character once per enable, because IsClone
 * resets in OnDisable. SelectWing then replaces the wing clone, while SelectNone only removes it.
 * Dragging horizontally rotates the first child of RolePos around its vertical axis.
 */
using UnityEngine;
using WingUpPanel;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace WingUpPanel
{
    public class Role : MonoBehaviour
    {
        public Transform RolePos;          // 角色放置位置
        private Transform RoleTF;          // 复制出来的角色
        private Transform WingClone;       // 克隆翅膀

        private int selectRoleNum;
        /// <summary>
        /// Reset in OnDisable, so the character is cloned again on the first selector event after
        /// the panel is re-enabled.
        /// </summary>
        private bool IsClone;              // 是否已经克隆过

        void Awake()
        {
            UiMgr.self.wingUpPanel.wingselect.SelectNone += RemoveClone;
            UiMgr.self.wingUpPanel.wingselect.SelectWing += CloneWing;
        }

        // Use this for initialization
        void Start()
        {

        }

        void OnDisable()
        {
            IsClone = false;
        }
        // Update is called once per frame
        void Update()
        {

        }

        void CloneRole()
        {
            selectRoleNum = Data.self.curPlayerI;
            if (RoleTF != null)
                Destroy(RoleTF.gameObject);
            // Any previous clone is destroyed first, so only one character sits under RolePos.
            RoleTF = UiMgr.self.CloneRole(selectRoleNum, RolePos,UiMgr.self.wingUpPanel.transform);
            RoleTF.GetComponentInChildren<Animator>().SetInteger("StateI", (int)Player.AniStateII.Idle);
        }

        void RemoveClone(object sender, EventArgs e)
        {
            if (!IsClone)
            {
                IsClone = true;
                CloneRole();
            }

            //销毁曾经被克隆的翅膀
            if (WingClone)
                Destroy(WingClone.gameObject);

        }

        void CloneWing(object sender, EventArgs e)
        {
            selectRoleNum = Data.self.curPlayerI;

            if (!IsClone)
            {
                IsClone = true;
                CloneRole();
            }

            //销毁曾经被克隆的翅膀
            if (WingClone)
                Destroy(WingClone.gameObject);

            // The wing is parented to the cloned character, so CloneRole must have run earlier in
            // this handler or in a previous one.
            WingClone = UiMgr.self.CloneWing(selectRoleNum, Data.self.savePlayers[selectRoleNum].normalWingI, RoleTF, UiMgr.self.wingUpPanel.transform);

        }

        private float LastMousePositionX;
        private Vector2 rotationVelocity;
        public void SetBeginDrag(BaseEventData baseEventData)
        {
            LastMousePositionX = Input.mousePosition.x;
        }

        public void SetDrag(BaseEventData baseEventData)
        {
            // Rotation follows the mouse x movement since the last drag event: moving right by 10
            // pixels turns the model -10 degrees around y.
            float deltatDeltaX = Input.mousePosition.x - LastMousePositionX;

            Transform tran = RolePos.GetChild(0);
            // Killing the running tween first keeps the 0.1 s rotations from stacking while
            // dragging.
            tran.DOKill();
            tran.DORotate(tran.eulerAngles + new Vector3(0, -deltatDeltaX, 0), 0.1f);
            LastMousePositionX = Input.mousePosition.x;
        }
    }

}
