using UnityEngine;

namespace Start
{
	/// <summary>
	/// The online gift: claiming it needs the network. The game cannot switch the network on itself, so "open mobile
	/// network" tells the player to do it and closes the panel.
	/// </summary>
	public class OnlinePackPanel : MonoBehaviour
	{
		/* 打开移动网络 */
		public void SetOpenMobileNet()
		{
			SetClose();
			UiMgr.self.tipPanel.SetTip("请在设置中打开网络后领取在线礼包");
		}

		public void SetClose()
		{
			gameObject.SetActive(false);
		}
	}
}
