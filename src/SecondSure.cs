/*
 * Confirmation dialog that shows a purchase or notice text, keeps a confirm callback and an
 * optional cancel callback, and hides itself before running the chosen one. Callers fill it with
 * setProperty or setDownloadByCarrierDataNetwork, then the buttons call OnSure or OnBack. While
 * active it keeps an OnBack entry on UiMgr's PanelAction list: OnEnable adds one and OnDisable
 * removes the last entry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SecondSure : MonoBehaviour {
	public Image Gold;
	public Image Diamond;

	public Text ConstText;
	public Text GainText;
	public Text payNum;
	public Text SureText;
	[NonSerialized]
	public Action actionSure;
	[NonSerialized]
	public Action actioNo;
	public static SecondSure self;

	void Awake ()
	{
		self = this;
	}

	void Update ()
	{
	
	}

	void OnEnable ()
	{
        UiMgr.self.PanelAction.Add(() =>
        {
            OnBack();
        });
	}

	/// <summary>
	/// num[0] is the amount shown as bought and num[1] the price put in payNum, so num needs at
	/// least two elements. An sst outside the three cases leaves the icons and texts as they were,
	/// but it still sets the button text and both callbacks.
	/// </summary>
	public void setProperty (secondSureType sst, int[] num, Action act, Action actno = null)
	{
		switch (sst) {
		case secondSureType.Gold:
			Gold.gameObject.SetActive (true);
			Diamond.gameObject.SetActive (false);
			ConstText.text = "金币不足，是否确认花费 ";
			GainText.text = "购买 " + num [0];
				payNum.text = num[1].ToString();
			break;
		case secondSureType.Diamond:
			Gold.gameObject.SetActive (false);
			Diamond.gameObject.SetActive (true);
			ConstText.text = "钻石不足，是否确认花费 ";
				payNum.text = num[1].ToString();
				GainText.text = "购买 " + num [0];
			break;
		case secondSureType.Shield:
			Gold.gameObject.SetActive (false);
			Diamond.gameObject.SetActive (false);
			ConstText.text = "是否花费 ";
			payNum.text = num[1].ToString();
			GainText.text = "购买 " + num [0] + "个护盾？";
			break;
		}
		SureText.text = "购买";
		actionSure = act;
		actioNo = actno;
	}

	public void setDownloadByCarrierDataNetwork (String s, Action act, Action actno = null)
	{
		ConstText.text = s;
		SureText.text = "确定";
		actionSure = act;
		actioNo = actno;
	}

	public void OnSure ()
	{
		// In Unity, SetActive(false) runs OnDisable at once, so the PanelAction entry is already
		// removed before the callback runs.
		gameObject.SetActive (false);
		actionSure.Invoke ();
	}

	public void OnBack ()
	{
		gameObject.SetActive (false);
		if (actioNo != null) {
			actioNo.Invoke ();
		}

	}

	void OnDisable ()
	{
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count -1);
        }
	}
}
