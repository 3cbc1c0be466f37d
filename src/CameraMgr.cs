/*
 * Moves a camera rig each LateUpdate toward a follow target plus an offset. A change of offset
 * given a duration is eased over that time. When the target is the player, the rig does not follow
 * small upward moves. Other methods set the target, jump or tween the rig to a position, show the
 * skill camera and run a short vertical shake on the camera's parent.
 */
using UnityEngine;
using DG.Tweening;

/*相机管理器*/
public class CameraMgr : MonoBehaviour
{
    /*相机震动时间*/
    const float shakingTime = 0.05f;
    /*自身对象*/
    public static CameraMgr self;
    /*自身Transform*/
    Transform myTF;
    /*相机父物体Transform*/
    public Transform cameraParentTF;
    /*主相机Transform*/
    public Transform mainCameraTF;
    /*特技相机Transform*/
    public Transform skillCameraTF;
    /*相机偏移值，固定位置的偏移，常用于剧情镜头*/
    public Vector3 attachV3;
    /*相机跟随限制Y坐标最大偏移值*/
    public float maxFollowLimitY;
    /*相机跟随坐标*/
    Vector3 followV3;
    /*相机移动速度*/
    public float cameraMove;
    /*临时摄像机位置*/
    Vector3 moveV3;
    /*相机参考对象Transform*/
    public Transform followTargetTF;
    /*缓动对象变更参考对象Tween*/
    Tween changeTargetTween;
    /*相机偏移起始值*/
    Vector3 fromAttachV3;
    /*相机偏移结束值*/
    Vector3 toAttachV3;
    /*相机偏移数值缓动时长*/
    float changeAttachV3Duration;
    /*当前相机偏移时间*/
    float curChangeAttachV3Duration;
    /*判断相机正在震动*/
    bool isShaking;
    void Awake()
    {
        self = this;
        myTF = transform;
    }
    void LateUpdate()
    {
        if (followTargetTF == null)
        {
            return;
        }
        // Eases the offset by elapsed time over duration. With a duration of 0.5, the offset is
        // halfway between the old and new value after 0.25 seconds. A duration of zero or less
        // skips this step.
        if (curChangeAttachV3Duration < changeAttachV3Duration)
        {
            curChangeAttachV3Duration += TimeMgr.deltaTime;
            attachV3 = Vector3.Lerp(fromAttachV3, toAttachV3, curChangeAttachV3Duration / changeAttachV3Duration);
        }
        // While coins are being gained, the follow point moves one unit toward negative z.
        if (Data.self.isCoinGain)
        {
            followV3 = followTargetTF.position + attachV3 + new Vector3(0, 0, -1);
        }
        else
        {
            followV3 = followTargetTF.position + attachV3;
        }
        if (Player.self != null && followTargetTF == Player.self.myTF)
        {
            // Height is held while the target rises by more than zero and at most maxFollowLimitY,
            // and the player is in the air and in control. For example, with a limit of 2, camera
            // y 5 and follow y 6, y stays 5.
            if (followV3.y - myTF.position.y > maxFollowLimitY || followV3.y - myTF.position.y <= 0 || Player.self.curIsDisControl || Player.self.curIsCollideGround)
            {
            }
            else
            {
                followV3.y = myTF.position.y;
            }
            // The lerp factor is cameraMove times frame time, so 5 × 0.02 closes 10% of the gap
            // each frame.
            myTF.position = Vector3.Lerp(myTF.position, followV3, cameraMove * TimeMgr.deltaTime);
        }
        else
        {
            myTF.position = Vector3.Lerp(myTF.position, followV3, cameraMove * TimeMgr.deltaTime);
        }
    }
    /*设置相机的参考目标*/
    public void SetFollowTarget(Transform targetTF)
    {
        followTargetTF = targetTF;
    }
    /*设置相机的看向指定位置*/
    public void SetLookPosition(Vector3 position, float duration = 0, bool isIgnoreTimescale = false)
    {
        if (duration <= 0)
        {
            myTF.position = position + attachV3;
        }
        else
        {
            myTF.DOMove(position+attachV3, duration).SetEase(Ease.Linear).SetUpdate(isIgnoreTimescale);
        }
    }
    /*设置相机的偏移值*/
    public void SetAttachV3(Vector3 attachV3, float duration = 0)
    {
        if (duration <= 0)
        {
            this.attachV3 = attachV3;
        }
        else
        {
            fromAttachV3 = this.attachV3;
            toAttachV3 = attachV3;
        }
        changeAttachV3Duration = duration;
        // Resetting the elapsed time restarts the easing from the offset the camera has now.
        curChangeAttachV3Duration = 0;
    }
    /*设置相机的偏移值X*/
    public void SetAttachX(float attachX, float duration = 0)
    {
        if (duration <= 0)
        {
            attachV3.x = attachX;
        }
        else
        {
            fromAttachV3 = attachV3;
            toAttachV3 = attachV3;
            toAttachV3.x = attachX;
        }
        changeAttachV3Duration = duration;
        curChangeAttachV3Duration = 0;
    }
    /*设置相机的特技相机显示*/
    public void SetShowSkillCamera(bool isShow)
    {
        skillCameraTF.gameObject.SetActive(isShow);
    }
    /*设置相机震动*/
    public void SetShake()
    {
        if (isShaking)
        {
            return;
        }
        isShaking = true;
        // Moves the parent up 0.15 over shakingTime, then down 0.15 from there, and then clears
        // the flag, so a call during a shake is ignored.
        cameraParentTF.DOLocalMoveY(cameraParentTF.localPosition.y + 0.15f, shakingTime).SetLoops(1, LoopType.Yoyo).OnComplete(() =>
        {
            cameraParentTF.DOLocalMoveY(cameraParentTF.localPosition.y - 0.15f, shakingTime).SetLoops(1, LoopType.Yoyo).OnComplete(() =>
              {
                  isShaking = false;
              });
        });
    }
}
