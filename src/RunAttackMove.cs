/*
 * Slides the Run button panel between two anchored positions with DOTween, easing in cubically
 * over moveSpeed seconds.
 */
using UnityEngine;
using DG.Tweening;

public class RunAttackMove : MonoBehaviour
{
    public RectTransform btnRTF;
    public Vector3 InitPos;
    public Vector3 EndPos;
    public float moveSpeed=0.7f;

    /// <summary>
    /// 显示RUN界面.
    /// </summary>
    public void ShowThisTF()
    {
        btnRTF.DOAnchorPos3D(EndPos, moveSpeed).SetEase(Ease.InCubic);
    }

    /// <summary>
    /// 隐藏Run界面.
    /// </summary>
    public void hideThisTF()
    {
        btnRTF.DOAnchorPos3D(InitPos, moveSpeed).SetEase(Ease.InCubic);
    }
}
