using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The confirm dialog (cancel "Fall", third button "GameObject/diamond", sure "GameObject/Sure"). Like SecondSure it
/// hides itself before it calls back, so a callback may open it again.
/// </summary>
public class TipMessage : MonoBehaviour
{
	public Text tipText;
	[NonSerialized]
	public Action actionSure;
	[NonSerialized]
	public Action actioNo;
	/* 第三个按钮（游戏暂不下载）*/
	[NonSerialized]
	public Action actionDiamond;

	void OnEnable()
	{
		UiMgr.self.PanelAction.Add(() =>
		{
			OnBack();
		});
	}

	void OnDisable()
	{
		if (UiMgr.self.PanelAction.Count >= 1)
		{
			UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
		}
	}

	public void showTips(string msg, Action act, Action actno)
	{
		showDownLoadTips(msg, act, actno, null);
	}

	public void showDownLoadTips(string msg, Action act, Action actno, Action actDiamond)
	{
		tipText.text = msg;
		actionSure = act;
		actioNo = actno;
		actionDiamond = actDiamond;
		// 第三个按钮只在有它的回调时显示
		transform.Find("GameObject/diamond").gameObject.SetActive(actDiamond != null);
		gameObject.SetActive(true);
	}

	public void enterGiftPanelBuy(string msg, Action act)
	{
		showDownLoadTips(msg, act, null, null);
	}

	public void OnSure()
	{
		gameObject.SetActive(false);
		actionSure.Invoke();
	}

	public void OnBack()
	{
		gameObject.SetActive(false);
		if (actioNo != null)
		{
			actioNo.Invoke();
		}
	}

	public void diamondBuyBtn()
	{
		gameObject.SetActive(false);
		if (actionDiamond != null)
		{
			actionDiamond.Invoke();
		}
	}
}
