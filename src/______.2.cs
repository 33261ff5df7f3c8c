/*
 * Moves an enemy sprite in 2D: each physics step it advances along its local up axis, turns to a
 * random heading every 3 seconds and is clamped inside a fixed rectangle. When a player-tagged
 * collider enters its trigger, it lowers the player HP held on the 界面-tagged object by the enemy's
 * attack stat and plays a sound. It expects the battle script and the enemy stats component on
 * that same tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class 敌人移动脚本 : MonoBehaviour
{
    public AudioSource 攻击音效;
    public float 移动速度 = 3;
    public float 改变方向时间 = 3;
    public Vector3 初始坐标;
    void Start()
    {
        初始坐标 = transform.position;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.tag=="玩家")
        {
            // Subtracts index 2 (attack) once per trigger entry, e.g. 2 HP with the default stats;
            // staying in contact does not deal further damage.
            GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家血量 = GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家血量 - GameObject.FindGameObjectWithTag("界面").GetComponent<敌人属性和AI脚本>().近程敌人1[2];
            攻击音效.Play();
        }
    }
    void 怪物移动方向()
    {
        

        // Translate moves in local space by default, so the Z rotation set below steers the
        // motion; the step is a fixed amount per physics tick.
        transform.Translate(0, 移动速度, 0);
        改变方向时间 -= Time.deltaTime;

        if(改变方向时间<=0)
        {
            // The integer Range excludes its maximum, giving a heading of 0–359 degrees; the timer
            // then resets to 3, whatever value was set in the inspector.
            int 随机转方向 = Random.Range(0, 360);
            transform.rotation = Quaternion.Euler(0,0,随机转方向);
            改变方向时间 = 3;
        }

    }
    /// <summary>
    /// Keeps x within 100–1000 and y within 180–1650 world units, e.g. an x of 1020 becomes 1000.
    /// </summary>
    void 怪物移动范围限制()
    {
        if(transform.position.x<=100)
        {
            transform.position = new Vector2(100, transform.position.y);
        }
        if (transform.position.x>= 1000)
        {
            transform.position = new Vector2(1000, transform.position.y);
        }
        if (transform.position.y >= 1650)
        {
            transform.position = new Vector2(transform.position.x, 1650);
        }
        if (transform.position.y <= 180)
        {
            transform.position = new Vector2(transform.position.x, 180);
        }

    }

    void 玩家是否胜利()
    {
        if (GameObject.FindGameObjectWithTag("界面").GetComponent<游戏战斗场景脚本>().玩家是否胜利==true)
        {
            transform.position = 初始坐标;

        }
    }
    void FixedUpdate()
    {
        怪物移动方向();
        怪物移动范围限制();
        玩家是否胜利();
    }
}
