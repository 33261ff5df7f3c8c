/*
 * Stores one melee enemy's stats, which the battle script reads and raises.
 */
using UnityEngine;

public class 敌人属性和AI脚本 : MonoBehaviour
{
    // 血量，最大血量，攻击力，积分
    public float[] 近程敌人1 = new float[4] { 50, 50, 2, 1 };
}
