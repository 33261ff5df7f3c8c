/*
 * Runs a hero-selection screen where each of two buttons fills the stat fields with a hero's
 * starting values, writes them to PlayerPrefs and loads the 游戏战斗场景 scene. The close-range hero
 * gets 50 health, 3 attack and type 1. The long-range hero gets 40 health, 2 attack and type 2.
 */
using UnityEngine;
using UnityEngine.UI;//引用UI模块
using UnityEngine.SceneManagement;

public class 选择角色场景脚本 : MonoBehaviour
{
    //游戏使用数据
    private float 玩家血量;
    private float 玩家能量;
    private float 玩家角色类型;
    private float 玩家积分;
    private float 玩家攻击力;
    private float 玩家攻击速度;
    private float 玩家拥有飞剑数;
    private int 关卡编号;



    public Button 近程角色选择按钮;
    public Button 远程角色选择按钮;

    // Start is called before the first frame update
    void Start()
    {
        近程角色选择按钮.onClick.AddListener(近程角色选择按钮方法);
        远程角色选择按钮.onClick.AddListener(远程角色选择按钮方法);
    }
    /// <summary>
    /// Each value is stored under a key equal to its field name, all as floats except 关卡编号, which
    /// uses SetInt.
    /// </summary>
    public void 玩家数据保存()
    {
        PlayerPrefs.SetFloat("玩家血量", 玩家血量);
        PlayerPrefs.SetFloat("玩家能量", 玩家能量);
        PlayerPrefs.SetFloat("玩家角色类型", 玩家角色类型);
        PlayerPrefs.SetFloat("玩家积分", 玩家积分);
        PlayerPrefs.SetFloat("玩家攻击力", 玩家攻击力);
        PlayerPrefs.SetFloat("玩家攻击速度", 玩家攻击速度);
        PlayerPrefs.SetFloat("玩家拥有飞剑数", 玩家拥有飞剑数);
        PlayerPrefs.SetInt("关卡编号", 关卡编号);
    }

    void 近程角色选择按钮方法()
    {
        玩家血量 = 50;
        玩家能量 = 10;
        玩家积分 = 0;
        玩家攻击力 = 3;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 1;
        玩家拥有飞剑数 = 1;
        关卡编号 = 1;

        // Saving comes before LoadScene so the values are stored before this scene is replaced.
        玩家数据保存();

        SceneManager.LoadScene("游戏战斗场景");

    }
    void 远程角色选择按钮方法()
    {
        玩家血量 = 40;
        玩家能量 = 10;
        玩家积分 = 0;
        玩家攻击力 = 2;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 2;
        玩家拥有飞剑数 = 1;
        关卡编号 = 1;

        玩家数据保存();

        SceneManager.LoadScene("游戏战斗场景");

    }
}
