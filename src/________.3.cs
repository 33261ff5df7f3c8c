/*
 * Plays a hit sound and subtracts the player's attack value from 近程敌人1[0] whenever this trigger
 * touches a collider tagged 敌人.
 */
using UnityEngine;

public class 玩家仙剑攻击判定 : MonoBehaviour
{
    AudioSource 攻击音效;
    
    // Start is called before the first frame update
    void Start()
    {
        攻击音效 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "敌人")
        {
            print("我碰到了敌人");
            攻击音效.Play();
            // Both components are looked up on the 界面-tagged object again on every hit.
            GameObject.FindGameObjectWithTag("界面").GetComponent<敌人属性和AI脚本>().近程敌人1[0] -= GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家攻击力;
        }
    }
}
