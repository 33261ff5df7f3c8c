/*
 * Each frame, moves a flying sword by 玩家角色类型 on the 界面-tagged object: type 1 orbits it around its
 * grandparent, and type 2 shoots it up and back.
 */
using UnityEngine;

public class 飞剑攻击模式 : MonoBehaviour
{
    //飞剑进行近程攻击的模式
    private void 飞剑近程攻击模式()
    {
        // 让飞剑围绕玩家头顶公转
        transform.RotateAround(transform.parent.parent.position, Vector3.forward, GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家攻击速度);
    }
    private void 飞剑远程攻击模式()
    {
        // 让飞剑向上发射一定距离后向下
        transform.Translate(0, 3f * GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家攻击速度, 0);
        // Turning 180 degrees at local y 2 reverses the self-space Translate until local y 0 turns
        // it back.
        if (transform.localPosition.y >= 2)
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        if (transform.localPosition.y <= 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家角色类型 == 1)
        {
            飞剑近程攻击模式();
        }
        if (GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家角色类型 == 2)
        {
            飞剑远程攻击模式();
        }

    }
}
