/*
 * Base component for a unit in the scene. It holds its transform, animator and animation state,
 * and a body centre that other code reads. It has attack-receiving hooks that subclasses override,
 * and it keeps a shadow object on the ground beneath it.
 */
using System;
using UnityEngine;

/*单位（在Unity里俗称实体）*/
/*这个类如果全是扩展方法就应该继承于EntityExtend，但是这样代码看起来会混乱*/
public class Biont : MonoBehaviour
{
    /*自身Transform*/
    [NonSerialized]
    public Transform myTF;
    /*自身Animator*/
    [NonSerialized]
    public Animator myAnimator;
    /*当前帧播放的动画信息比如：动画长度、在动画中的比率*/
    [NonSerialized]
    public AnimatorStateInfo curAnimatorStateInfo;
    /*身体中心，模型的坐标，比如单位的坐标目前是（0.1,0.9,1.4）那么身体中心坐标就是（0.1,0.9,1.4）,场景特效区域中會调用到。*/
    [NonSerialized]
    public Vector3 bodyCenterV3;
    public Transform shadowTF;
    [NonSerialized]
    public bool isDead;
    public virtual void SetReceiveAttack(int attack, Vector3 force)
    {
        // Forwards to the three-argument overload as a hit that is not critical.
        SetReceiveAttack(attack, force, false);
    }
    public virtual void SetReceiveAttack(int attack, Vector3 force, bool isCrit)
    {
       
    }
    public void SetShadow()
    {
        if (shadowTF == null)
        {
            return;
        }
        RaycastHit hitInfo;
        // The ray starts one unit above the unit and reaches down up to 300 units against the
        // scene layers, so it still finds ground when the pivot sits slightly in it. The hit point
        // is raised by 0.03.
        if (Physics.Raycast(myTF.position + Vector3.up, -Vector3.up, out hitInfo, 300, Data.self.sceneLayerMask))
        {
            shadowTF.position = hitInfo.point + Vector3.up * 0.03f;
        }
        else
        {
            // With no ground below, the shadow is placed 300 units under the body centre.
            shadowTF.position = bodyCenterV3 - Vector3.up * 300;
        }
    }
}
