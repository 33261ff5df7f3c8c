/*
 * Start screen: one button opens character selection, and the other opens the battle scene only if
 * a saved player HP is found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 开始场景脚本 : MonoBehaviour
{
    public Button 开始游戏按钮, 读取存档按钮;
    public Text 存档状态说明;
    void Start()
    {
        开始游戏按钮.onClick.AddListener(开始游戏按钮方法);
        读取存档按钮.onClick.AddListener(读取存档按钮方法);
    }

    void 开始游戏按钮方法()
    {
        SceneManager.LoadScene("选择角色场景");
    }
    void 读取存档按钮方法()
    {
        // A missing key reads as 0, so an absent save and a saved HP of exactly 0 both count as no
        // save.
        if (PlayerPrefs.GetFloat("玩家血量") != 0)
        {
            存档状态说明.text = "读取存档成功";
            SceneManager.LoadScene("游戏战斗场景");
        }
        else
        {
            存档状态说明.text = "没有存档";
        }
    }
}
