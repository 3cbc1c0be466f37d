/*
 * SetTip replaces the text, then shows the panel; closeTip only hides it and leaves the text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示面板：一句提示和一个确定按钮。
/// </summary>
public class TipPanel : MonoBehaviour
{
	public Text tipText;

	public void SetTip(string msg)
	{
		tipText.text = msg;
		gameObject.SetActive(true);
	}

	public void closeTip()
	{
		gameObject.SetActive(false);
	}
}
