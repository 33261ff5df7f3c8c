// The host's part: builds each scene's objects and wires their fields as the editor would. Screen
// points are world positions, the screen being 1080 × 1920. There is no art.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.builders["开始游戏场景"] = 开始游戏场景;
        SceneManager.builders["选择角色场景"] = 选择角色场景;
        SceneManager.builders["游戏战斗场景"] = 游戏战斗场景;
        SceneManager.builders["JoystickExample"] = JoystickExample;
    }

    static void 开始游戏场景()
    {
        Transform canvas = UI("Canvas", null, 0, 0, 1080, 1920).transform;
        开始场景脚本 script = canvas.gameObject.AddComponent<开始场景脚本>();
        script.开始游戏按钮 = Button("开始游戏按钮", canvas, 540, 1100);
        script.读取存档按钮 = Button("读取存档按钮", canvas, 540, 900);
        script.存档状态说明 = Text("存档状态说明", canvas, 540, 700);
    }

    static void 选择角色场景()
    {
        Transform canvas = UI("Canvas", null, 0, 0, 1080, 1920).transform;
        选择角色场景脚本 script = canvas.gameObject.AddComponent<选择角色场景脚本>();
        script.近程角色选择按钮 = Button("近程角色选择按钮", canvas, 300, 960);
        script.远程角色选择按钮 = Button("远程角色选择按钮", canvas, 780, 960);
    }

    static void 游戏战斗场景()
    {
        Transform canvas = UI("Canvas", null, 0, 0, 1080, 1920).transform;
        GameObject 界面 = UI("界面", canvas, 0, 0, 1080, 1920);
        界面.tag = "界面";
        游戏战斗场景脚本 script = 界面.AddComponent<游戏战斗场景脚本>();
        界面.AddComponent<敌人属性和AI脚本>();
        script.敌人属性 = 界面;
        Transform ui = 界面.transform;
        script.玩家血量显示 = Text("玩家血量显示", ui, 120, 1870);
        script.玩家能量显示 = Text("玩家能量显示", ui, 330, 1870);
        script.玩家积分显示 = Text("玩家积分显示", ui, 540, 1870);
        script.游戏关卡显示 = Text("游戏关卡显示", ui, 750, 1870);
        script.游戏时间显示 = Text("游戏时间显示", ui, 960, 1870);
        script.怪物血条显示 = UI("怪物血条显示", ui, 540, 1800, 600, 30).AddComponent<Slider>();
        script.怪物血条数值显示 = Text("怪物血条数值显示", ui, 540, 1760);
        script.属性读取测试 = Text("属性读取测试", ui, 540, 1000, 600, 400);
        script.飞剑加一按钮 = Button("飞剑加一按钮", ui, 120, 1700);
        script.攻速加成按钮 = Button("攻速加成按钮", ui, 330, 1700);
        script.存档按钮 = Button("存档按钮", ui, 540, 1700);
        script.存档读取按钮 = Button("存档读取按钮", ui, 750, 1700);
        Button("商店打开按钮", ui, 960, 1700).onClick.AddListener(script.商店打开按钮方法);

        Transform 胜利 = Panel("玩家胜利面板", ui);
        script.玩家胜利面板 = 胜利.gameObject;
        script.胜利界面随机奖励显示 = Text("胜利界面随机奖励显示", 胜利, 0, 100);
        Button("下一关按钮", 胜利, 0, -100).onClick.AddListener(script.下一关按钮方法);

        Transform 失败 = Panel("玩家失败面板", ui);
        script.玩家失败面板 = 失败.gameObject;
        Button("返回按钮", 失败, 0, 0).onClick.AddListener(script.返回按钮方法);

        Transform 商店 = Panel("游戏商店面板", ui);
        script.游戏商店面板 = 商店.gameObject;
        script.商店玩家积分展示 = Text("商店玩家积分展示", 商店, 0, 500);
        script.商店购买说明 = Text("商店购买说明", 商店, 0, -500);
        script.商品1价格显示 = Text("商品1价格显示", 商店, -200, 300);
        script.商品2价格显示 = Text("商品2价格显示", 商店, -200, 150);
        script.商品3价格显示 = Text("商品3价格显示", 商店, -200, 0);
        script.商品4价格显示 = Text("商品4价格显示", 商店, -200, -150);
        script.商品5价格显示 = Text("商品5价格显示", 商店, -200, -300);
        Button("商品1购买按钮", 商店, 200, 300).onClick.AddListener(script.商品1购买按钮方法);
        Button("商品2购买按钮", 商店, 200, 150).onClick.AddListener(script.商品2购买按钮方法);
        Button("商品3购买按钮", 商店, 200, 0).onClick.AddListener(script.商品3购买按钮方法);
        Button("商品4购买按钮", 商店, 200, -150).onClick.AddListener(script.商品4购买按钮方法);
        Button("商品5购买按钮", 商店, 200, -300).onClick.AddListener(script.商品5购买按钮方法);
        Button("商店关闭按钮", 商店, 0, -650).onClick.AddListener(script.商店关闭按钮方法);

        GameObject 玩家 = new GameObject("玩家", typeof(玩家属性和操作脚本), typeof(Collider2D));
        玩家.tag = "玩家";
        玩家.transform.position = new Vector3(540, 400, 0);
        玩家.GetComponent<Collider2D>().radius = 50;
        玩家.GetComponent<玩家属性和操作脚本>().玩家移动 = Joystick<FixedJoystick>("玩家移动", canvas, 540, 150);

        // Melee swords circle the player 150 away; ranged ones sit in a frame scaled ×100, so that
        // their flight to local y 2 rises 200 above it.
        script.近程仙剑坐标 = new GameObject("近程仙剑坐标");
        script.近程仙剑坐标.transform.parent = 玩家.transform;
        script.近程仙剑坐标.transform.localPosition = Vector3.zero;
        script.远程仙剑坐标 = new GameObject("远程仙剑坐标");
        script.远程仙剑坐标.transform.parent = 玩家.transform;
        script.远程仙剑坐标.transform.localPosition = new Vector3(0, 60, 0);
        script.远程仙剑坐标.transform.localScale = new Vector3(100, 100, 1);
        script.近程仙剑 = new GameObject[8];
        script.远程仙剑 = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            double angle = i * Math.PI / 4;
            script.近程仙剑[i] = Sword("近程仙剑" + i, script.近程仙剑坐标.transform, new Vector3((float)Math.Sin(angle) * 150, (float)Math.Cos(angle) * 150, 0), i == 0);
            script.远程仙剑[i] = Sword("远程仙剑" + i, script.远程仙剑坐标.transform, new Vector3((i - 3.5f) * 0.1f, 0, 0), i == 0);
        }
        script.近程仙剑坐标.SetActive(false);
        script.远程仙剑坐标.SetActive(false);

        GameObject 敌人 = new GameObject("敌人", typeof(敌人移动脚本), typeof(Collider2D), typeof(AudioSource));
        敌人.tag = "敌人";
        敌人.transform.position = new Vector3(540, 1300, 0);
        敌人.GetComponent<Collider2D>().radius = 50;
        敌人.GetComponent<敌人移动脚本>().攻击音效 = 敌人.GetComponent<AudioSource>();
    }

    static void JoystickExample()
    {
        Transform canvas = UI("Canvas", null, 0, 0, 1080, 1920).transform;
        Joystick<FixedJoystick>("FixedJoystick", canvas, 200, 300);
        Joystick<FloatingJoystick>("FloatingJoystick", canvas, 540, 300);
        Joystick<DynamicJoystick>("DynamicJoystick", canvas, 880, 300);
        VariableJoystick variable = Joystick<VariableJoystick>("VariableJoystick", canvas, 540, 800);
        GameObject body = new GameObject("Player", typeof(Rigidbody), typeof(JoystickPlayerExample));
        body.transform.position = new Vector3(540, 1400, 0);
        JoystickPlayerExample example = body.GetComponent<JoystickPlayerExample>();
        example.variableJoystick = variable;
        example.rb = body.GetComponent<Rigidbody>();
        example.speed = 1000;
    }

    static GameObject UI(string name, Transform parent, float x, float y, float width = 200, float height = 80)
    {
        GameObject o = new GameObject(name, typeof(RectTransform));
        RectTransform rect = (RectTransform)o.transform;
        rect.parent = parent;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(width, height);
        return o;
    }

    static Text Text(string name, Transform parent, float x, float y, float width = 200, float height = 80) =>
        UI(name, parent, x, y, width, height).AddComponent<Text>();

    static Button Button(string name, Transform parent, float x, float y) => UI(name, parent, x, y).AddComponent<Button>();

    static Transform Panel(string name, Transform parent)
    {
        GameObject panel = UI(name, parent, 540, 960, 900, 1500);
        panel.SetActive(false);
        return panel.transform;
    }

    // The root takes the touches; the background, 200 across, holds the handle.
    static T Joystick<T>(string name, Transform parent, float x, float y) where T : Joystick, new()
    {
        GameObject root = UI(name, parent, x, y, 300, 300);
        T joystick = root.AddComponent<T>();
        joystick.background = (RectTransform)UI(name + " Background", root.transform, 0, 0, 200, 200).transform;
        joystick.handle = (RectTransform)UI(name + " Handle", joystick.background, 0, 0, 80, 80).transform;
        return joystick;
    }

    static GameObject Sword(string name, Transform parent, Vector3 localPosition, bool active)
    {
        GameObject sword = new GameObject(name, typeof(飞剑攻击模式), typeof(玩家仙剑攻击判定), typeof(AudioSource), typeof(Collider2D));
        sword.transform.parent = parent;
        sword.transform.localPosition = localPosition;
        sword.GetComponent<Collider2D>().radius = 30;
        sword.SetActive(active);
        return sword;
    }
}
