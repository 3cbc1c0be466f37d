using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A remote-control button: the button and the indices of its neighbours in the same list.
/// </summary>
public class ButtonInfo
{
	public Transform trans;
	public int current;
	public int up;
	public int down;
	public int left;
	public int right;
}

/// <summary>
/// Button indices of the tip panels; each value is the button's position in its own list.
/// </summary>
public enum EnumButtonIndex
{
	BUTTON1 = 0, BUTTON2 = 1, BUTTON3 = 2, BUTTON4 = 3, BUTTON5 = 4,
	CLOSE = 0, CANCEL = 0, BUY = 1, BUYROLE = 1, SURE = 2, BUYROLEUUC = 2, RECEIVE = 3
}

namespace Tools
{
}

public static class Tool
{
	/// <summary>
	/// Runs the coroutine on host, so it goes on after the caller hides itself.
	/// </summary>
	public static Coroutine SetCoroutine(MonoBehaviour host, IEnumerator routine)
	{
		return host.StartCoroutine(routine);
	}
}

public static class TimeMgr
{
	public static float unscaledTime { get { return Time.unscaledTime; } }
	public static float deltaTime { get { return Time.deltaTime; } }
}

public static class TimeScaleTool
{
	//暂停计数, 每次暂停都要有一次恢复 must be matched by one resume
	static int pauseCount;

	public static void SetPause(bool pause)
	{
		pauseCount = Mathf.Max(0, pauseCount + (pause ? 1 : -1));
		Time.timeScale = pauseCount > 0 ? 0 : 1;
	}
}

namespace KV.UIDepth
{
	/// <summary>
	/// UI3D: draws a model cloned into a UI panel at that panel's depth.
	/// </summary>
	public class UIDepthMgr : MonoBehaviour
	{
		public static UIDepthMgr self;

		void Awake()
		{
			self = this;
		}

		public void SetRendersDepth(GameObject uiPanel, GameObject model)
		{
			//模型是占位物体, 没有渲染器, 只让它跟界面在同一层
			model.layer = uiPanel.layer;
		}
	}
}

/// <summary>
/// Spins its object while enabled (the download spinner).
/// </summary>
public class DoRotate : MonoBehaviour
{
	public float speed = 1f;
	Tween tween;

	void OnEnable()
	{
		tween = transform.DORotate(new Vector3(0, 0, -360), speed).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
	}

	void OnDisable()
	{
		tween.Kill();
	}
}

/// <summary>
/// Pulses its object's scale while enabled (buy buttons, the tutorial hand).
/// </summary>
public class DoScale : MonoBehaviour
{
	public float scale = 1.2f;
	public float time = 0.5f;
	Tween tween;

	void OnEnable()
	{
		tween = transform.DOScale(Vector3.one * scale, time).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
	}

	void OnDisable()
	{
		tween.Kill();
		transform.localScale = Vector3.one;
	}
}

/// <summary>
/// The weapon mount points of a hero model.
/// </summary>
public class FindPos : MonoBehaviour
{
	public Transform[] WeaponPos;
}
