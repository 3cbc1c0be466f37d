/*
 * Drives a three-role selection carousel. Each of the three child buttons holds a preview anchor
 * with a cloned role model and a halo effect. Move rotates the buttons between the back, middle
 * and front anchor positions recorded in Awake, and the role in front becomes the selection, kept
 * in MidNum and Data.self.curPlayerI. Clicks, horizontal drags and ShowRole all lead to Move, and
 * SetRoleAnimAndAudio then plays that role's animation, voice clip and particles. Awake runs
 * GetRolePos before CloneRoles because the clones are parented to the anchors that GetRolePos
 * collects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using KV.UIDepth;

//角色
namespace SelectRolePanel
{
	public class Roles : MonoBehaviour
	{
		[NonSerialized]
		public int MidNum;
		Transform[] RolesBtn = new Transform[3];
		/// <summary>
		/// Anchored positions taken from the three buttons in Awake; Move uses index 0 as the back
		/// slot, 1 as the middle and 2 as the front.
		/// </summary>
		Vector3[] RoleAnchPos = new Vector3[3];
		[NonSerialized]
		public RectTransform[] UIPlayer = new RectTransform[3];
		/// <summary>
		/// 用来显示UI3D的人物
		/// </summary>
		[NonSerialized]
		public Transform[] RolesClones = new Transform[3];
		Transform[] ParticalEffects = new Transform[3];//3种光环粒子系统
		private Animator RoleAnimator;
		public AudioClip[] roleACs;
		/// <summary>
		/// Stays true until the first ShowRole; every later ShowRole resets the layout first.
		/// </summary>
		private bool isFirst;

		void Awake()
		{
			isFirst = true;
			MidNum = 2;
			for (int i = 0; i < 3; i++)//创建按钮事件监听
			{
				// Copied so that each lambda captures its own index instead of the shared loop
				// variable.
				int NewInt = i;
				RolesBtn[i] = transform.GetChild(i);
				RolesBtn[i].GetComponent<Button>().onClick.AddListener(() => { ClickRole(NewInt); });
			}
			GetRolePos();
			CloneRoles();
		}

		void OnEnable()
		{
		}

		public void SetRandomRole()
		{
			if (Data.self.savePassChapterI > 0)
			{
				if (Data.self.channelType == ChannelType.XiaoMi)
				{
					// Shows the highest-index role whose saved level is above zero; if there is
					// none, no role is shown.
					for (int i = Data.self.savePlayers.Length - 1; i >= 0; i--)
					{
						if (Data.self.savePlayers[i].level > 0)
						{
							ShowRole(i);
							break;
						}
					}
				}
				else
				{
					// Range(0, 8) returns 0 to 7: values 0 and 1 pick role 0 (2 in 8), 2 to 4 pick
					// role 1 (3 in 8), and 5 to 7 pick role 2 (3 in 8).
					int RandomInt = UnityEngine.Random.Range(0, 8);
					if (RandomInt < 2)
					{
						ShowRole(0);
					}
					else if (RandomInt < 5)
					{
						ShowRole(1);
					}
					else
					{
						ShowRole(2);
					}
				}
				AldeniaSDKMgr.self.showActivityPanel(1);
			}
			else if (Data.self.savePassChapterI < 0)
			{
				ShowRole(1);
			}
			else
			{
				ShowRole(0);
			}
		}

		/// <summary>
		/// 生成3个UI用于预览
		/// </summary>
		public void CloneRoles()
		{
			for (int i = 0; i < UIPlayer.Length; i++)
			{
				int newInt = i;
				//清楚之前的 以防没删除
				if (RolesClones[newInt])
					Destroy(RolesClones[newInt].gameObject);

				// Any earlier clone is destroyed first, so repeated calls leave one model per
				// anchor. UIPlayer must already be filled by GetRolePos.
				RolesClones[newInt] = Instantiate(UiMgr.self.RolesPre[i]);
				RolesClones[newInt].SetParent(UIPlayer[newInt], false);
				UIDepthMgr.self.SetRendersDepth(gameObject, RolesClones[newInt].gameObject);
			}
		}

		//获得3个角色的锚点信息
		void GetRolePos()
		{
			for (int i = 0; i < RolesBtn.Length; i++)
			{
				RoleAnchPos[i] = RolesBtn[i].GetComponent<RectTransform>().anchoredPosition3D;
				// Child 0 of each button is the preview anchor and child 1 is its halo effect.
				UIPlayer[i] = RolesBtn[i].GetChild(0).GetComponent<RectTransform>();
				ParticalEffects[i] = RolesBtn[i].GetChild(1).GetComponent<Transform>();
			}
		}

		public void ClickRole(int i)
		{
			if (Data.self.curPlayerI == 0 && UiMgr.self.teachPanel.isTeaching) return;
			// These are the right and left neighbours of the front role: with MidNum 2, right is 0
			// and left is 1. Clicking the right one brings it forward with Move(false) and the
			// left one with Move(true). Clicking the front role only replays its animation and
			// audio.
			int RightInt = (MidNum + 1) % 3;
			int LeftInt = (RightInt + 1) % 3;
			if (i == RightInt && !UiMgr.self.teachPanel.isTeaching)
			{ Move(false, 0.2f); }
			else if (i == LeftInt)
			{ Move(true, 0.2f); }
			SetRoleAnimAndAudio();
			if (Data.self.curPlayerI == 0)
				UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
			UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);

		}

		/// <summary>
		/// Worked example with MidNum 2 (right 0, left 1). Move(false) sends 1 to the back, 2 to
		/// the middle and 0 to the front, then sets MidNum to 0. Move(true) sends 2 to the back, 0
		/// to the middle and 1 to the front, then sets MidNum to 1.
		/// </summary>
		public void Move(bool IsLeft, float intervalTime, bool IsCloneWeapon = false, bool IsCloneWing = false)
		{
			int RightNum = (MidNum + 1) % 3;
			int LeftNum = (RightNum + 1) % 3;
			int CurBackNum = 0;
			int CurMidNum = 0;
			int CurForwardNum = 0;
			if (IsLeft)
			{
				CurBackNum = MidNum;
				CurMidNum = RightNum;
				CurForwardNum = LeftNum;
			}
			else
			{
				CurBackNum = LeftNum;
				CurMidNum = MidNum;
				CurForwardNum = RightNum;
			}
			Sequence Seq1 = DOTween.Sequence();
			Seq1.Append(RolesBtn[CurBackNum].GetComponent<RectTransform>().DOAnchorPos3D(RoleAnchPos[0], intervalTime));
			Seq1.Join(UIPlayer[CurBackNum].DOScale(Vector3.one * 0.9f, intervalTime));
			Seq1.Join(UIPlayer[CurBackNum].DOAnchorPos3D(new Vector3(0, -20, -300), intervalTime));
			// SetUpdate(true) makes the tweens ignore Time.timeScale, so they still play while the
			// game is paused.
			Seq1.SetEase(Ease.Linear).SetUpdate(true);
			ParticalEffects[CurBackNum].gameObject.SetActive(false);

			Sequence Seq2 = DOTween.Sequence();
			Seq2.Append(RolesBtn[CurMidNum].GetComponent<RectTransform>().DOAnchorPos3D(RoleAnchPos[1], intervalTime));
			Seq2.Join(UIPlayer[CurMidNum].DOScale(Vector3.one * 0.9f, intervalTime));
			Seq2.Join(UIPlayer[CurMidNum].DOAnchorPos3D(new Vector3(0, -20, -300), intervalTime));
			Seq2.SetEase(Ease.Linear).SetUpdate(true);
			ParticalEffects[CurMidNum].gameObject.SetActive(false);

			Sequence Seq3 = DOTween.Sequence();
			Seq3.Append(RolesBtn[CurForwardNum].GetComponent<RectTransform>().DOAnchorPos3D(RoleAnchPos[2], intervalTime));
			Seq3.Join(UIPlayer[CurForwardNum].DOScale(Vector3.one * 1.3f, intervalTime));
			Seq3.Join(UIPlayer[CurForwardNum].DOAnchorPos3D(new Vector3(0, 40, -300), intervalTime));
			Seq3.SetEase(Ease.Linear).SetUpdate(true);
			ParticalEffects[CurForwardNum].gameObject.SetActive(true);

			//记录当前角色位置
			if (IsLeft)
			{ MidNum = LeftNum; }
			else
			{ MidNum = RightNum; }

			// SetInitPos later reads this value back to undo the rotation.
			Data.self.curPlayerI = MidNum;
			SetBlack(MidNum, IsCloneWeapon, IsCloneWing);
		}
		public void ShowRole(int PlayerI)
		{
			//第一次直接跳动设置位置是与再次进入不同
			if (!isFirst)
				SetInitPos();
			isFirst = false;
			// Each case assumes MidNum is 2. Case 0 ends at 0 and case 1 ends at 1. Case 2 rotates
			// to 0 and back to 2; only the first call passes the weapon and wing flags as true.
			switch (PlayerI)
			{
				case 0:
					Move(false, 0, true, true);
					break;
				case 1:
					Move(true, 0, true, true);
					break;
				case 2:
					Move(false, 0, true, true);
					Move(true, 0, false, false);
					break;
				default:
					break;
			}
			SetRoleAnimAndAudio();
		}

		/// <summary>
		/// 再次进入需要赋值当前角色是哪个
		/// </summary>
		void SetInitPos()
		{
			// Returns the layout to MidNum 2. From 0, Move(true) brings the left neighbour 2
			// forward, and from 1, Move(false) brings the right neighbour 2 forward. At 2 no move
			// is needed.
			switch (Data.self.curPlayerI)
			{
				case 0:
					Move(true, 0, false, false);
					break;
				case 1:
					Move(false, 0, false, false);
					break;
			}
		}

		/// <summary>
		/// 显黑阴影
		/// </summary>
		void SetBlack(int Num, bool IsCloneWeapon, bool IsCloneWing)
		{
			for (int i = 0; i < 3; i++)
			{
				// Every role except Num is shown dark, and the weapon and wing flags are passed
				// on.
				RoleWeaAndWing RoleTemp = UIPlayer[i].GetChild(1).GetComponent<RoleWeaAndWing>();
				bool IsBlo = Num == i ? false : true;
				RoleTemp.ShowBlack(IsBlo, IsCloneWeapon, IsCloneWing);
			}
		}

		/// <summary>
		/// 选择界面滑动3人物
		/// </summary>
		/// <param name="baseEventData"></param>
		Vector2 rotationVelocity;   //鼠标在rect平面移动速度
		/// <summary>
		/// X position from the previous pointer event; it is updated after every drag event.
		/// </summary>
		float LastMousePositionX;

		public void SetBeginDrag(BaseEventData baseEventData)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				if (Input.touchCount == 1)
				{
					LastMousePositionX = Input.GetTouch(0).position.x;
				}
			}
			else
			{
				LastMousePositionX = Input.mousePosition.x;
			}
		}
		public void SetDrag(BaseEventData baseEventData)
		{
			// The 100-pixel threshold applies to the change since the last event, not since the
			// drag began, so a drag of 30 pixels per event never moves anything. On Android
			// without exactly one touch, the value stays 0.
			float DiffenceValue = 0;
			if (Application.platform == RuntimePlatform.Android)
			{
				if (Input.touchCount == 1)
				{
					Touch touch = Input.GetTouch(0);
					DiffenceValue = touch.position.x - LastMousePositionX;
					print(DiffenceValue);
					if (DiffenceValue >= 100)
					{
						Move(false, 0.2f);
					}
					else if (DiffenceValue <= -100)
					{
						Move(true, 0.2f);
					}
					LastMousePositionX = Input.GetTouch(0).position.x;
				}
			}
			else
			{
				DiffenceValue = Input.mousePosition.x - LastMousePositionX;
				if (DiffenceValue >= 100)
				{
					Move(false, 0.2f);
				}
				else if (DiffenceValue <= -100)
				{
					Move(true, 0.2f);
				}
				LastMousePositionX = Input.mousePosition.x;
			}
			// Animation and audio replay only when a move happened.
			if (Mathf.Abs(DiffenceValue) >= 100)
				SetRoleAnimAndAudio();

		}

		/// <summary>
		/// 创建动画以及音频接口
		/// </summary>
		public void SetRoleAnimAndAudio()
		{
			RoleAnimator = UIPlayer[MidNum].GetChild(1).GetComponent<Animator>();
			// The integer Range excludes its maximum, so the trigger names run from "1" to "4".
			RoleAnimator.SetTrigger(UnityEngine.Random.Range(1, 5).ToString());
			Data.self.SetPlaySpeakAC(roleACs[MidNum]);

			for (int i = 0; i < 3; i++)
			{
				// Inactive particle systems are included so that the front role's effects can be
				// switched back on; all the others are switched off.
				ParticleSystem[] Particals = UIPlayer[i].GetChild(1).GetComponentsInChildren<ParticleSystem>(true);
				for (int j = 0; j < Particals.Length; j++)
				{
					if (i == MidNum)
						Particals[j].gameObject.SetActive(true);
					else
						Particals[j].gameObject.SetActive(false);
				}
			}
		}
	}
}
