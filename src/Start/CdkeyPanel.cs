/*
 * Sends the typed code to CdKeyClient.Redeem and shows the message it writes out in the tip panel.
 * Empty input shows a prompt instead and sends nothing.
 */
using UnityEngine.UI;
using CdKeyServer;

namespace Start
{
	/// <summary>
	/// 礼包码界面：把输入的礼包码发给礼包码服务器，显示它的回答。
	/// </summary>
	public class CdkeyPanel : SingletonPattern<CdkeyPanel>
	{
		/* 输入的礼包码 */
		public Text cdkeyText;

		/* 领取 */
		public void getCdKeyBack()
		{
			string code = cdkeyText.text;
			// 没有输入就不发送
			if (string.IsNullOrEmpty(code))
			{
				UiMgr.self.tipPanel.SetTip("请输入礼包码");
				return;
			}
			string message;
			CdKeyClient.Redeem(code, out message);
			UiMgr.self.tipPanel.SetTip(message);
		}

		public void closePanel()
		{
			gameObject.SetActive(false);
		}
	}
}
