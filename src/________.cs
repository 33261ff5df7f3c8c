/*
 * Runs the battle screen. Start wires the buttons and loads player stats from PlayerPrefs. After
 * that, each Update shows swords by hero type and sword count, refreshes shop, player and enemy
 * text, and checks for a win or loss. Player stats sit in public fields that enemy scripts lower
 * on contact. Enemy stats come from the 敌人属性和AI脚本 array on the 界面-tagged object. A win pauses time
 * and grants one random reward, and the next-level button scales that array and resumes time.
 * Saving writes the current fields under keys prefixed with 存档.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class 游戏战斗场景脚本 : MonoBehaviour
{
    // 玩家点击存档按钮后会在允许按钮找到此脚本，并从PlayerPrefs中存储数据,点读取按钮同理

    //  玩家开始游戏数据
    public float 玩家血量, 玩家最大血量, 玩家能量;
    public float 玩家角色类型, 玩家积分;
    // 玩家角色类型1是近程，2是远程
    // 玩家游戏数据
    public float 玩家攻击力, 玩家攻击速度, 玩家拥有飞剑数;
    //  判定玩家胜负
    public bool 玩家是否胜利;
    // 近程远程判断
    public GameObject 近程仙剑坐标, 远程仙剑坐标;
    /// <summary>
    /// The sword-count methods index these from 1 up to 7, so each array needs 8 elements once the
    /// count reaches 8.
    /// </summary>
    public GameObject[] 近程仙剑, 远程仙剑;
    // 公共游戏按钮
    public Button 飞剑加一按钮,攻速加成按钮,存档按钮,存档读取按钮;
    // 显示敌人血量以及血条
    public Slider 怪物血条显示;
    public Text 怪物血条数值显示;
    //读取属性测试
    public int 关卡编号;
    public Text 属性读取测试;
    //玩家属性现在值
    public Text 玩家血量显示, 玩家能量显示;
    public Text 玩家积分显示;
    public Text 游戏关卡显示;
    public GameObject 敌人属性;
    //玩家胜利面板显示
    public GameObject 玩家胜利面板;
    public Text 胜利界面随机奖励显示;
    // 玩家失败面板显示
    public GameObject 玩家失败面板;
    // 玩家商店面板显示
    public GameObject 游戏商店面板;
    /// <summary>
    /// Each successful purchase raises the item's price by 关卡编号 × 2.
    /// </summary>
    public float 商品1价格=3, 商品2价格=3, 商品3价格=5, 商品4价格=5, 商品5价格=20;
    public Text 商品1价格显示, 商品2价格显示, 商品3价格显示, 商品4价格显示, 商品5价格显示;
    public Text 商店购买说明;
    public Text 商店玩家积分展示;
    // 抽奖开关
    public float 抽奖数 = 1;

    // 游戏时间
    public Text 游戏时间显示;
    public float 游戏时间;

    void Start()
    {

        // 开始时计算游戏时间
        游戏时间 = Time.time;
        Time.timeScale = 1;
        飞剑加一按钮.onClick.AddListener(飞剑加一按钮方法);
        攻速加成按钮.onClick.AddListener(攻速加成按钮方法);
        存档按钮.onClick.AddListener(存档按钮方法);
        存档读取按钮.onClick.AddListener(存档读取按钮方法);
        // A 关卡编号 pref of 1 loads the unprefixed keys; any other value, including a missing key
        // read as 0, loads the 存档 keys and opens the win panel.
        if (PlayerPrefs.GetInt("关卡编号") == 1)
        {
            游戏时间 = PlayerPrefs.GetFloat("游戏时间");
            玩家最大血量 = PlayerPrefs.GetFloat("玩家血量");
            // HP starts full at the loaded maximum.
            玩家血量 = 玩家最大血量;
            玩家能量 = PlayerPrefs.GetFloat("玩家能量");
            玩家积分 = PlayerPrefs.GetFloat("玩家积分");
            关卡编号 = PlayerPrefs.GetInt("关卡编号");
            玩家攻击力 = PlayerPrefs.GetFloat("玩家攻击力");
            玩家攻击速度 = PlayerPrefs.GetFloat("玩家攻击速度");
            玩家角色类型 = PlayerPrefs.GetFloat("玩家角色类型");
            玩家拥有飞剑数 = PlayerPrefs.GetFloat("玩家拥有飞剑数");
        }
        if(PlayerPrefs.GetInt("关卡编号") != 1)
        {
            玩家胜利面板.SetActive(true);
            游戏时间 = PlayerPrefs.GetFloat("存档游戏时间");
            玩家最大血量 = PlayerPrefs.GetFloat("存档玩家血量");
            玩家血量 = 玩家最大血量;
            玩家能量 = PlayerPrefs.GetFloat("存档玩家能量");
            玩家积分 = PlayerPrefs.GetFloat("存档玩家积分");
            关卡编号 = PlayerPrefs.GetInt("存档关卡编号");
            玩家攻击力 = PlayerPrefs.GetFloat("存档玩家攻击力");
            玩家攻击速度 = PlayerPrefs.GetFloat("存档玩家攻击速度");
            玩家角色类型 = PlayerPrefs.GetFloat("存档玩家角色类型");
            玩家拥有飞剑数 = PlayerPrefs.GetFloat("存档玩家拥有飞剑数");

        }
        // Caches the object holding the enemy stats; Update reads it every frame, so it must exist
        // with that tag when the scene starts.
        敌人属性 = GameObject.FindGameObjectWithTag("界面");

    }
    public void 玩家属性更新()
    {
        // 玩家属性显示随玩家数据增减
        玩家血量显示.text = "HP:" + 玩家血量;
        玩家能量显示.text = "MP:" + 玩家能量;
        玩家积分显示.text = "积分:" + 玩家积分;
        // The stage label is always "1-" plus the level, e.g. level 3 shows "1-3".
        游戏关卡显示.text = "1-" + 关卡编号;
        商店玩家积分展示.text = "积分:" + 玩家积分;

        //游戏时间显示
        游戏时间 = Time.time;
        // The "0" format rounds to whole seconds, e.g. 12.6 shows as "13秒".
        游戏时间显示.text = "游戏时间: "+游戏时间.ToString("0") +"秒";
    }
    /// <summary>
    /// Uses the same keys as Start's 存档 branch; the display catches up on the next Update.
    /// </summary>
    public void 存档读取按钮方法()
    {

        游戏时间 = PlayerPrefs.GetFloat("存档游戏时间");
        玩家最大血量 = PlayerPrefs.GetFloat("存档玩家血量");
        玩家血量 = 玩家最大血量;
        玩家能量 = PlayerPrefs.GetFloat("存档玩家能量");
        玩家积分 = PlayerPrefs.GetFloat("存档玩家积分");
        关卡编号 = PlayerPrefs.GetInt("存档关卡编号");
        玩家攻击力 = PlayerPrefs.GetFloat("存档玩家攻击力");
        玩家攻击速度 = PlayerPrefs.GetFloat("存档玩家攻击速度");
        玩家角色类型 = PlayerPrefs.GetFloat("存档玩家角色类型");
        玩家拥有飞剑数 = PlayerPrefs.GetFloat("存档玩家拥有飞剑数");
    }
    public void 存档按钮方法()
    {
        // A save made at level 1 is stored as level 2, and the live field is raised too.
        if(关卡编号 == 1)
        {
            关卡编号++;
        }
        PlayerPrefs.SetFloat("存档玩家血量", 玩家血量);
        PlayerPrefs.SetFloat("存档玩家能量", 玩家能量);
        PlayerPrefs.SetFloat("存档玩家角色类型", 玩家角色类型);
        PlayerPrefs.SetFloat("存档玩家积分", 玩家积分);
        PlayerPrefs.SetFloat("存档玩家攻击力", 玩家攻击力);
        PlayerPrefs.SetFloat("存档玩家攻击速度", 玩家攻击速度);
        PlayerPrefs.SetFloat("存档玩家拥有飞剑数", 玩家拥有飞剑数);
        PlayerPrefs.SetFloat("存档游戏时间", 游戏时间);

        PlayerPrefs.SetInt("存档关卡编号", 关卡编号);

        // Echoes the values just written so they can be checked on screen.
        属性读取测试.text = "玩家血量:"+玩家血量+
            "\n玩家能量:"+玩家能量+
            "\n玩家积分:"+玩家积分+
            "\n玩家攻击力:"+玩家攻击力+
            "\n玩家攻击速度:"+玩家攻击速度+
            "\n玩家拥有飞剑数:"+玩家拥有飞剑数+
            "\n玩家角色类型:"+玩家角色类型;
    }
    public void 敌人属性更新()
    {
        // Slider value is current over maximum HP, e.g. 25 / 50 gives 0.5.
        怪物血条显示.value = 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[0]/ 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[1];
        怪物血条数值显示.text = 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[0] +"";
    }
    public void 飞剑加一按钮方法()
    {
        玩家拥有飞剑数++;
    }
    /// <summary>
    /// Melee type lowers attack speed by 1.5 and ranged type raises it by 1.5, with no bound; other
    /// type values change nothing.
    /// </summary>
    public void 攻速加成按钮方法()
    {
        if(玩家角色类型 ==1)
        {
            玩家攻击速度 -= 1.5f;
        }
        if(玩家角色类型 ==2)
        {
           玩家攻击速度 += 1.5f;
        }
    }
    public void 近程攻击模式()
    {
        近程仙剑坐标.SetActive(true);
    }
    public void 远程攻击模式()
    {
        远程仙剑坐标.SetActive(true);
    }
    /// <summary>
    /// A count n from 2 to 8 activates 近程仙剑[n-1]; index 0 and other counts are left untouched, and
    /// nothing here deactivates a sword.
    /// </summary>
    public void 玩家近程仙剑数方法()
    {
        if(玩家拥有飞剑数==2)
        {
            近程仙剑[1].SetActive(true);
        }
        if (玩家拥有飞剑数 == 3)
        {
            近程仙剑[2].SetActive(true);
        }
        if (玩家拥有飞剑数 == 4)
        {
            近程仙剑[3].SetActive(true);
        }
        if (玩家拥有飞剑数 == 5)
        {
            近程仙剑[4].SetActive(true);
        }
        if (玩家拥有飞剑数 == 6)
        {
            近程仙剑[5].SetActive(true);
        }
        if (玩家拥有飞剑数 == 7)
        {
            近程仙剑[6].SetActive(true);
        }
        if (玩家拥有飞剑数 == 8)
        {
            近程仙剑[7].SetActive(true);
        }
    }
    public void 玩家远程仙剑数方法()
    {
        if (玩家拥有飞剑数 == 2)
        {
            远程仙剑[1].SetActive(true);
        }
        if (玩家拥有飞剑数 == 3)
        {
            远程仙剑[2].SetActive(true);
        }
        if (玩家拥有飞剑数 == 4)
        {
            远程仙剑[3].SetActive(true);
        }
        if (玩家拥有飞剑数 == 5)
        {
            远程仙剑[4].SetActive(true);
        }
        if (玩家拥有飞剑数 == 6)
        {
            远程仙剑[5].SetActive(true);
        }
        if (玩家拥有飞剑数 == 7)
        {
            远程仙剑[6].SetActive(true);
        }
        if (玩家拥有飞剑数 == 8)
        {
            远程仙剑[7].SetActive(true);
        }
    }
    /// <summary>
    /// Runs every frame, and both branches can fire in the same frame; while HP is at or below 0,
    /// the fail panel stays shown and time stays frozen.
    /// </summary>
    public void 胜负判定()
    {
        if(玩家血量<= 0)
        {
            玩家是否胜利 = false;
            玩家失败面板.SetActive(true);
            
            Time.timeScale = 0;
        }
        if (敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[0] <= 0)
        {
            // Enemy HP stays at or below 0 until the next level refills it, so without this guard
            // a reward would be rolled every frame.
            if(抽奖数!=0)
            {
                // 游戏计时器暂停
                Time.timeScale = 0;
                抽奖数--;
                玩家是否胜利 = true;
                玩家胜利面板.SetActive(true);
                // The integer Range yields 1–9; only 1–5 grant a reward, so 6–9 give nothing and
                // leave the reward text unchanged.
                int i = Random.Range(1, 10);

                if(i==1)
                {
                    // Attack rises by level × 2, e.g. +6 at level 3.
                    玩家攻击力 = 玩家攻击力 + (关卡编号 * 2);
                    胜利界面随机奖励显示.text = "玩家积分增加:" + (关卡编号 * 2);
                }
                if (i == 2)
                {
                    玩家血量 = 玩家最大血量;
                    胜利界面随机奖励显示.text = "血量全部恢复了!";
                }
                if (i == 3)
                {
                    玩家最大血量 = 玩家最大血量 + (关卡编号 * 10);
                    胜利界面随机奖励显示.text = "玩家最大血量增加:" + (关卡编号 * 10);
                }
                if (i == 4)
                {
                    // Attack speed rises by level × 0.2, e.g. +1.0 at level 5.
                    玩家攻击速度 = 玩家攻击速度 + (关卡编号 * 0.2f);
                    胜利界面随机奖励显示.text = "玩家攻击速度增加:" + (关卡编号*0.2f);
                }
                if (i == 5)
                {
                    玩家积分 = 玩家积分 + (关卡编号 * 5);
                    胜利界面随机奖励显示.text = "玩家积分增加:" + (关卡编号*5);
                }
            }
        }
    }
    /// <summary>
    /// Worked from the defaults at level 1: +5 points (50 / 10), level becomes 2, max HP 50 + 20 =
    /// 70 and refilled, attack 2 + 6 = 8. The points are taken from the old maximum, before
    /// scaling.
    /// </summary>
    public void 下一关按钮方法()
    {
        抽奖数 = 1;
        玩家胜利面板.SetActive(false);
        关卡编号++;
        //奖励积分
        玩家积分 = 玩家积分 + (敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[1] / 10);
        敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[1] = 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[1] + (关卡编号 * 10);
        敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[0] = 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[1];
        敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[2] = 敌人属性.GetComponent<敌人属性和AI脚本>().近程敌人1[2] + (关卡编号 * 3);
        // 游戏计时器恢复
        Time.timeScale = 1;
    }
    /// <summary>
    /// LoadScene finishes at the end of the frame, so the flag assignment below still runs.
    /// </summary>
    public void 返回按钮方法()
    {
        SceneManager.LoadScene("开始游戏场景");
        玩家是否胜利 = false;
    }

    // 商店部分

    public void 商店打开按钮方法()
    {
        游戏商店面板.SetActive(true);
    }
    public void 商店关闭按钮方法()
    {
        游戏商店面板.SetActive(false);
    }
    public void 商店价格更新()
    {
        商品1价格显示.text = 商品1价格+"";
        商品2价格显示.text = 商品2价格 + "";
        商品3价格显示.text = 商品3价格 + "";
        商品4价格显示.text = 商品4价格 + "";
        商品5价格显示.text = 商品5价格 + "";
    }

    /// <summary>
    /// Every item follows the same steps: check the price, deduct points, grant the stat, then
    /// raise the price, e.g. at level 2 a price of 3 becomes 7.
    /// </summary>
    public void 商品1购买按钮方法()
    {
        if(玩家积分 >= 商品1价格)
        {
            玩家积分 = 玩家积分 - 商品1价格;
            玩家攻击力 = 玩家攻击力 + 3;
            商品1价格 = 商品1价格 + (关卡编号 * 2);
            商店购买说明.text = "购买成功,攻击力+3";
        }
        else if (玩家积分 < 商品1价格)
        {
            商店购买说明.text = "积分不够哦,继续加油吧";
        }
    }
    public void 商品2购买按钮方法()
    {
        if (玩家积分 >= 商品2价格)
        {
            玩家积分 = 玩家积分 - 商品2价格;
            玩家攻击速度 = 玩家攻击速度 + 0.2f;
            商品2价格 = 商品2价格 + (关卡编号 * 2);
            商店购买说明.text = "购买成功,攻击速度+0.2f";
        }
        else if (玩家积分 < 商品2价格)
        {
            商店购买说明.text = "积分不够哦,继续加油吧";
        }
    }
    public void 商品3购买按钮方法()
    {
        if (玩家积分 >= 商品3价格)
        {
            玩家积分 = 玩家积分 - 商品3价格;
            玩家最大血量 = 玩家最大血量 + 10;
            商品3价格 = 商品3价格 + (关卡编号 * 2);
            商店购买说明.text = "购买成功,最大血量+20";
        }
        else if (玩家积分 < 商品3价格)
        {
            商店购买说明.text = "积分不够哦,继续加油吧";
        }
    }
    public void 商品4购买按钮方法()
    {
        if (玩家积分 >= 商品4价格)
        {
            玩家积分 = 玩家积分 - 商品4价格;
            玩家血量 = 玩家血量 + 20;
            商品4价格 = 商品4价格 + (关卡编号 * 2);
            商店购买说明.text = "购买成功,恢复生命十点";
        }
        else if (玩家积分 < 商品4价格)
        {
            商店购买说明.text = "积分不够哦,继续加油吧";
        }
    }
    public void 商品5购买按钮方法()
    {
        if (玩家积分 >= 商品5价格)
        {
            玩家积分 = 玩家积分 - 商品5价格;
            // The new sword becomes visible through the sword-count method on the next Update.
            玩家拥有飞剑数++;
            商品5价格 = 商品5价格 + (关卡编号 * 2);
            商店购买说明.text = "购买成功,仙剑增加了1柄";
        }
        else if (玩家积分 < 商品5价格)
        {
            商店购买说明.text = "积分不够哦,继续加油吧";
        }
    }
    /// <summary>
    /// Update still runs while timeScale is 0, so the panels and text stay live during a pause; the
    /// displays refresh before the win check, so any reward shows on the following frame.
    /// </summary>
    void Update()
    {
        if(玩家角色类型==1)
        {
            近程攻击模式();
            玩家近程仙剑数方法();
        }
        if(玩家角色类型 ==2)
        {
            远程攻击模式();
            玩家远程仙剑数方法();
        }

        商店价格更新();

        玩家属性更新();
        敌人属性更新();

        胜负判定();

    }
}
