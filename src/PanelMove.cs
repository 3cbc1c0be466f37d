/*
 * Slides a set of RectTransforms between two anchored positions with DOTween. On enable, each
 * travelTF[i] tweens to endV3[i], and hideThisTF tweens each back to initV3[i], then deactivates
 * the GameObject. The arrays are paired by index, so initV3 and endV3 need at least as many
 * entries as travelTF.
 */
using UnityEngine;
using DG.Tweening;
public class PanelMove : MonoBehaviour
{
    public float moveSpeed = 0.7f;
    public RectTransform[] travelTF;
    public Vector3[] initV3;
    public Vector3[] endV3;

    void Start()
    {

    }
    void Awake()
    {

    }
    void OnEnable()
    {
        for (int i = 0; i < travelTF.Length; ++i)
        {
            travelTF[i].DOAnchorPos3D(endV3[i], moveSpeed).SetEase(Ease.InCubic);
        }
    }
    void OnDisable()
    {

    }

    public void hideThisTF()
    {
        for (int i = 0; i < travelTF.Length; ++i)
        {
            // Only the last tween carries OnComplete; all tweens share moveSpeed as duration, so
            // they end together and the object hides once the slide finishes.
            if (i == travelTF.Length - 1)
            {
                travelTF[i].DOAnchorPos3D(initV3[i], moveSpeed).SetEase(Ease.InCubic).OnComplete(() =>
                {

                    gameObject.SetActive(false);
                });

            }
            else
            {
                travelTF[i].DOAnchorPos3D(initV3[i], moveSpeed).SetEase(Ease.InCubic);
            }

        }

    }


    void Update()
    {

    }
}
