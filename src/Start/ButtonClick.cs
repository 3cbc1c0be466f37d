/*
 * Shows or hides the settings column under the start panel and plays a button sound on each
 * action. ishow mirrors the column's state. It starts false to match the column that Awake hides,
 * and it reaches the help and about screens through the references BuildStart assigns.
 */
using UnityEngine;

namespace Start
{
	/// <summary>
	/// 主菜单的设置按钮：展开/收起音乐、帮助、关于一列（Setting/ButtonParent）。
	/// </summary>
	public class ButtonClick : MonoBehaviour
	{
		/* 帮助、关于界面 */
		public HelpPanel helpPanel;
		public AboutPanel aboutPanel;

		/* 设置是否展开 */
		public bool ishow;

		void Awake()
		{
			// 开始时收起
			UiMgr.self.startPanel.transform.Find("Setting/ButtonParent").gameObject.SetActive(false);
		}

		public void Setting()
		{
			// The flag is flipped first, so the next line applies the new state; two clicks
			// restore the original state.
			ishow = !ishow;
			UiMgr.self.startPanel.transform.Find("Setting/ButtonParent").gameObject.SetActive(ishow);
			Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
		}

		/* 背景音乐开关 */
		public void SetBgAudio()
		{
			// Muting flips the background AudioSource's own flag, so each call toggles it.
			Data.self.bgAS.mute = !Data.self.bgAS.mute;
			Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
		}

		public void showHelpPanel()
		{
			Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
			helpPanel.gameObject.SetActive(true);
		}

		public void showAbout()
		{
			Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
			aboutPanel.gameObject.SetActive(true);
		}
	}
}
