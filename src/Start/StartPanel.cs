using UnityEngine;

namespace Start
{
	/// <summary>
	/// The title screen: start leads to the select-role screen, close ends the game.
	/// </summary>
	public class StartPanel : MonoBehaviour
	{
		/* 设置（音乐、帮助、关于） */
		public ButtonClick buttonClick;
		/* 在线礼包 */
		public OnlinePackPanel onlinePackPanel;

		void OnEnable()
		{
			// 记录ui在界面堆栈
			UiMgr.self.UiPos.Add(LogUiPos.Start);
			UiMgr.self.PanelAction.Add(() =>
			{
				SetExitGame();
			});
		}

		void OnDisable()
		{
			if (UiMgr.self.UiPos.Count >= 1)
				UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
			if (UiMgr.self.PanelAction.Count >= 1)
				UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
		}

		/* 开始游戏：进入选人界面 */
		public void StartGame()
		{
			Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
			gameObject.SetActive(false);
			// 新手引导要在选人界面之前打开，选人界面才不接管按键
			UiMgr.self.teachPanel.SetStartTeach();
			UiMgr.self.selectRolePanel.gameObject.SetActive(true);
			UiMgr.self.selectRolePanel.roles.SetRandomRole();
		}

		/* 退出游戏 */
		public void SetExitGame()
		{
			Application.Quit();
		}
	}
}
