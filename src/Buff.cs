/*
 * Serializable buff record. Data computes its value at level n as numBase + numAddWithLevel × (n −
 * 1); for example, a base of 10 with an add of 2 gives 14 at level 3.
 */
using System;

/*增益（翅膀每阶、宠物身上的属性加成），数值随等级线性成长，由Data.GetBuffTotalNum/GetBuffNumAddWithLevel计算*/
[Serializable]
public class Buff
{
    public enum Type { MaxHp, Attack, Critical, Defense }
    /*加成的属性*/
    public Type type;
    /*1级时的数值（暴击为小数）*/
    public float numBase;
    /*每升1级增加的数值*/
    public float numAddWithLevel;
}
