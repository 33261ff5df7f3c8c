// The game's scenes as example/ builds them, run by the frame loop.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Each test builds its scenes through the Scene base and advances them with Frames.Run. Assertions
/// made before a Run see only what clicks and direct field writes did at once; assertions made
/// after it also see the frame updates.
/// </summary>
public class GameTests : Scene
{
    /// <summary>
    /// This searches the loaded scene objects for 界面 on every access. After any Load it returns the
    /// component of the newly built scene, and it throws if no object named 界面 exists.
    /// </summary>
    static 游戏战斗场景脚本 Battle => Object("界面").GetComponent<游戏战斗场景脚本>();
    /// <summary>
    /// This returns the array itself, not a copy, so writes such as Enemy[0] = 0 change the enemy
    /// component's own values.
    /// </summary>
    static float[] Enemy => Object("界面").GetComponent<敌人属性和AI脚本>().近程敌人1;
    /// <summary>
    /// GameObject.Find returns only active objects, so this also tells whether a panel or button is
    /// currently shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Callers end up in the battle scene with the chosen hero's values already written to
    /// PlayerPrefs. The one frame after the click is what lets the battle be found.
    /// </summary>
    static void Pick(string hero)
    {
        Load("选择角色场景");
        Click(hero);
        Frames.Run(1);
    }

    [Fact]
    public void 开始游戏按钮_opens_the_hero_selection()
    {
        Load("开始游戏场景");
        Click("开始游戏按钮");
        // The selection button is only asserted after one frame has run following the click.
        Frames.Run(1);
        Assert.True(Shown("近程角色选择按钮"));
    }

    [Fact]
    public void 读取存档按钮_opens_the_battle_only_with_a_saved_hp()
    {
        Load("开始游戏场景");
        Click("读取存档按钮");
        Frames.Run(1);
        // The Scene constructor points PlayerPrefs at a fresh file, so no 玩家血量 key exists yet. The
        // first click only reports 没有存档.
        Assert.Equal("没有存档", TextOf("存档状态说明"));

        PlayerPrefs.SetFloat("玩家血量", 50);
        Click("读取存档按钮");
        // The status text changes during the click itself, but 界面 is only expected after the next
        // frame.
        Assert.Equal("读取存档成功", TextOf("存档状态说明"));
        Frames.Run(1);
        Assert.True(Shown("界面"));
    }

    [Fact]
    public void 近程角色选择按钮_saves_the_melee_hero_and_opens_the_battle()
    {
        Pick("近程角色选择按钮");
        // The expected values pair up by position: 玩家血量 50, 玩家能量 10, 玩家积分 0, 玩家攻击力 3, 玩家攻击速度 1.5,
        // 玩家角色类型 1 and 玩家拥有飞剑数 1.
        Assert.Equal(new float[] { 50, 10, 0, 3, 1.5f, 1, 1 },
            new[] { "玩家血量", "玩家能量", "玩家积分", "玩家攻击力", "玩家攻击速度", "玩家角色类型", "玩家拥有飞剑数" }.Select(PlayerPrefs.GetFloat));
        Assert.Equal(1, PlayerPrefs.GetInt("关卡编号"));
        Assert.True(Shown("界面"));
    }

    [Fact]
    public void 远程角色选择按钮_saves_the_ranged_hero_and_opens_the_battle()
    {
        Pick("远程角色选择按钮");
        // Only the values that differ from the melee hero are checked: 40, 2 and type 2.
        Assert.Equal(new float[] { 40, 2, 2 }, new[] { "玩家血量", "玩家攻击力", "玩家角色类型" }.Select(PlayerPrefs.GetFloat));
        Assert.True(Shown("界面"));
    }

    [Fact]
    public void Battle_start_loads_the_selection_at_level_1_and_the_save_otherwise()
    {
        Pick("远程角色选择按钮");
        // At level 1 the battle takes the values the selection just wrote, so current and maximum
        // HP are both 40.
        Assert.Equal(40, Battle.玩家血量);
        Assert.Equal(40, Battle.玩家最大血量);
        Assert.Equal(2, Battle.玩家攻击力);
        Assert.Equal(1, Battle.关卡编号);
        Assert.False(Battle.玩家胜利面板.activeSelf);

        // With 关卡编号 at 3, loading the battle again should read the 存档 keys instead, giving HP 80
        // and level 3 with the win panel already active.
        PlayerPrefs.SetInt("关卡编号", 3);
        PlayerPrefs.SetFloat("存档玩家血量", 80);
        PlayerPrefs.SetInt("存档关卡编号", 3);
        Load("游戏战斗场景");
        Assert.Equal(80, Battle.玩家血量);
        Assert.Equal(3, Battle.关卡编号);
        Assert.True(Battle.玩家胜利面板.activeSelf);
    }

    [Fact]
    public void Battle_display_follows_the_stats_every_frame()
    {
        Pick("近程角色选择按钮");
        // With the enemy's first value set to 25 before the frame, the test expects the text 25
        // and a slider value of 0.5.
        Enemy[0] = 25;
        Frames.Run(1);
        // The expected time text is built from Time.time after the frame with no decimals, so it
        // matches whatever time the frame loop reached.
        Assert.Equal(new[] { "HP:50", "MP:10", "积分:0", "1-1", "积分:0", "游戏时间: " + Time.time.ToString("0") + "秒", "25" },
            new[] { "玩家血量显示", "玩家能量显示", "玩家积分显示", "游戏关卡显示", "商店玩家积分展示", "游戏时间显示", "怪物血条数值显示" }.Select(TextOf));
        // These are the prices for 商品1 to 商品5, read from the texts named 商品1价格显示 through 商品5价格显示.
        Assert.Equal(new[] { "3", "3", "5", "5", "20" }, Enumerable.Range(1, 5).Select(i => TextOf("商品" + i + "价格显示")));
        Assert.Equal(0.5f, Battle.怪物血条显示.value);
    }

    [Fact]
    public void Melee_swords_orbit_the_player_and_the_count_shows_sword_n_minus_1()
    {
        Pick("近程角色选择按钮");
        Vector3 player = Object("玩家").transform.position;
        // This records where the sword starts, so the x coordinate after ten frames can show that
        // it moved.
        Vector3 before = Object("近程仙剑0").transform.position;
        Frames.Run(10);
        Vector3 after = Object("近程仙剑0").transform.position;
        Assert.True(Battle.近程仙剑坐标.activeSelf);
        Assert.False(Battle.远程仙剑坐标.activeSelf);
        Assert.NotEqual(before.x, after.x);
        // The sword's distance from the player's recorded position is 150 to two decimals, so the
        // sword stays on a circle of that radius.
        Assert.Equal(150f, (after - player).magnitude, 2);

        // With five swords, 近程仙剑[4] should be active and 近程仙剑[3] should not, which is the count
        // minus one.
        Battle.玩家拥有飞剑数 = 5;
        Frames.Run(1);
        Assert.True(Battle.近程仙剑[4].activeSelf);
        Assert.False(Battle.近程仙剑[3].activeSelf);
    }

    [Fact]
    public void Ranged_swords_fly_up_and_back()
    {
        Pick("远程角色选择按钮");
        Transform sword = Object("远程仙剑0").transform;
        // Each element runs one frame before sampling, so heights[i] is the local y after i+1
        // frames.
        float[] heights = Enumerable.Range(0, 100).Select(_ => { Frames.Run(1); return sword.localPosition.y; }).ToArray();
        Assert.True(Battle.远程仙剑坐标.activeSelf);
        Assert.True(heights.Max() >= 2);
        // The search starts at the highest sample, so the sword must drop to 0 or below after
        // having reached at least 2.
        Assert.True(heights.Skip(System.Array.IndexOf(heights, heights.Max())).Min() <= 0);
    }

    [Fact]
    public void 飞剑加一按钮_adds_a_sword()
    {
        Pick("近程角色选择按钮");
        Click("飞剑加一按钮");
        Frames.Run(1);
        Assert.True(Shown("近程仙剑1"));
    }

    [Fact]
    public void 攻速加成按钮_lowers_melee_and_raises_ranged_attack_speed()
    {
        Pick("近程角色选择按钮");
        Click("攻速加成按钮");
        // The same button moves 玩家攻击速度 to 0 for melee. The second Pick reloads the battle, so
        // Battle then refers to the ranged hero, whose speed goes to 3.
        Assert.Equal(0f, Battle.玩家攻击速度);
        Pick("远程角色选择按钮");
        Click("攻速加成按钮");
        Assert.Equal(3f, Battle.玩家攻击速度);
    }

    [Fact]
    public void 存档按钮_saves_level_1_as_level_2_and_echoes_the_values()
    {
        Pick("近程角色选择按钮");
        Click("存档按钮");
        // Saving at level 1 stores 存档关卡编号 as 2, while HP 50 and attack 3 are stored unchanged.
        Assert.Equal(2, PlayerPrefs.GetInt("存档关卡编号"));
        Assert.Equal(50, PlayerPrefs.GetFloat("存档玩家血量"));
        Assert.Equal(3, PlayerPrefs.GetFloat("存档玩家攻击力"));
        Assert.StartsWith("玩家血量:50\n玩家能量:10", TextOf("属性读取测试"));
    }

    [Fact]
    public void 存档读取按钮_loads_the_save()
    {
        Pick("近程角色选择按钮");
        // The save keys are written after the battle has started. The values reach Battle only
        // through the click, which is checked without running a frame.
        PlayerPrefs.SetFloat("存档玩家血量", 90);
        PlayerPrefs.SetFloat("存档玩家攻击力", 12);
        PlayerPrefs.SetInt("存档关卡编号", 4);
        Click("存档读取按钮");
        Assert.Equal(90, Battle.玩家血量);
        Assert.Equal(12, Battle.玩家攻击力);
        Assert.Equal(4, Battle.关卡编号);
    }

    [Fact]
    public void Enemy_walks_its_heading_turns_every_3_seconds_and_stays_inside()
    {
        Pick("近程角色选择按钮");
        Transform enemy = Object("敌人").transform;
        Frames.Run(1);
        // The enemy starts at 1300 (see the win-reset test), and one frame reaches 1303. At that
        // rate, 116 more frames would pass 1650, which the test expects as the limit.
        Assert.Equal(1303f, enemy.position.y);
        Frames.Run(116);
        Assert.Equal(1650f, enemy.position.y);
        // Seeding Unity's generator makes the turn after the 3-second mark repeatable. Seed 0
        // should give a 261-degree heading about z.
        Random.InitState(0);
        Frames.Run(40);
        // The test compares rotated up vectors rather than Euler angles, so equal headings match
        // however the angle is reported.
        Vector3 heading = enemy.rotation * Vector3.up, expected = Quaternion.Euler(0, 0, 261) * Vector3.up;
        Assert.Equal(expected.x, heading.x, 3);
        Assert.Equal(expected.y, heading.y, 3);
    }

    [Fact]
    public void Enemy_goes_back_to_its_start_after_a_win()
    {
        Pick("近程角色选择按钮");
        // Twenty frames move the enemy off its start before the win is forced.
        Frames.Run(20);
        Enemy[0] = 0;
        Frames.Run(1);
        Click("下一关按钮");
        Frames.Run(1);
        Assert.Equal(new Vector3(540, 1300, 0), Object("敌人").transform.position);
    }

    [Fact]
    public void Enemy_contact_hurts_the_player_with_a_sound()
    {
        Pick("近程角色选择按钮");
        // Putting the enemy on the player should cost 2 HP in the next frame (50 to 48) and write
        // a ♪ line to the captured console.
        Object("敌人").transform.position = Object("玩家").transform.position;
        Frames.Run(1);
        Assert.Equal(48, Battle.玩家血量);
        Assert.Contains("♪ 敌人", output.ToString());
    }

    [Fact]
    public void Sword_hit_hurts_the_enemy_with_a_sound()
    {
        Pick("近程角色选择按钮");
        // One frame runs first so the sword has its battle position before the enemy is moved onto
        // it.
        Frames.Run(1);
        Object("敌人").transform.position = Object("近程仙剑0").transform.position;
        Frames.Run(1);
        Assert.Equal(47, Enemy[0]);
        // Carriage returns are removed so the expected \n also matches output written with \r\n
        // line endings.
        Assert.Contains("我碰到了敌人\n♪ 近程仙剑0", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void Win_pauses_time_opens_the_panel_and_grants_one_reward()
    {
        Pick("近程角色选择按钮");
        Enemy[0] = 0;
        // With seed 1, the expected reward is 10 more maximum HP (50 to 60). Three frames pass,
        // yet it is granted only once.
        Random.InitState(1);
        Frames.Run(3);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Battle.玩家胜利面板.activeSelf);
        Assert.Equal(60, Battle.玩家最大血量);
        Assert.Equal("玩家最大血量增加:10", TextOf("胜利界面随机奖励显示"));
    }

    [Fact]
    public void Win_roll_of_6_to_9_grants_nothing()
    {
        Pick("近程角色选择按钮");
        Enemy[0] = 0;
        // Seed 0 gives no reward, so every value stays at the melee start and the reward text is
        // empty.
        Random.InitState(0);
        Frames.Run(1);
        Assert.True(Battle.玩家胜利面板.activeSelf);
        Assert.Equal(new[] { 50f, 50f, 3f, 1.5f, 0f }, new[] { Battle.玩家血量, Battle.玩家最大血量, Battle.玩家攻击力, Battle.玩家攻击速度, Battle.玩家积分 });
        Assert.Equal("", TextOf("胜利界面随机奖励显示"));
    }

    [Fact]
    public void 下一关按钮_grants_points_and_scales_the_enemy()
    {
        Pick("近程角色选择按钮");
        Enemy[0] = 0;
        // After the seed-1 win, the click should add 5 points and advance to level 2. It should
        // raise the enemy's first three values to 70, 70 and 8, and restore timeScale to 1.
        Random.InitState(1);
        Frames.Run(1);
        Click("下一关按钮");
        Assert.Equal(5, Battle.玩家积分);
        Assert.Equal(2, Battle.关卡编号);
        Assert.Equal(new[] { 70f, 70f, 8f }, Enemy.Take(3));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Battle.玩家胜利面板.activeSelf);
    }

    [Fact]
    public void Loss_opens_the_fail_panel_and_pauses_time()
    {
        Pick("近程角色选择按钮");
        // Writing 0 to HP takes effect only in the next frame's check.
        Battle.玩家血量 = 0;
        Frames.Run(1);
        Assert.True(Battle.玩家失败面板.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void 返回按钮_goes_back_to_the_start_and_a_new_game_plays()
    {
        Pick("近程角色选择按钮");
        Battle.玩家血量 = 0;
        Frames.Run(1);
        Click("返回按钮");
        Frames.Run(1);
        Click("开始游戏按钮");
        Frames.Run(1);
        Pick("近程角色选择按钮");
        Frames.Run(1);
        // The same 1303 as a fresh battle shows that the new game plays, even though the loss had
        // set timeScale to 0.
        Assert.Equal(1303f, Object("敌人").transform.position.y);
    }

    [Fact]
    public void Shop_opens_and_closes()
    {
        Pick("近程角色选择按钮");
        Click("商店打开按钮");
        Assert.True(Battle.游戏商店面板.activeSelf);
        Click("商店关闭按钮");
        Assert.False(Battle.游戏商店面板.activeSelf);
    }

    [Fact]
    public void Purchases_grant_their_stat_and_raise_the_price_or_say_points_fall_short()
    {
        Pick("近程角色选择按钮");
        // With 100 points, each item is bought once. The prices cost 3+3+5+5+20 = 36, leaving 64,
        // and each price then rises by 2.
        Battle.玩家积分 = 100;
        Click("商店打开按钮");
        for (int i = 1; i <= 5; i++)
            Click("商品" + i + "购买按钮");
        Assert.Equal(new[] { 6f, 1.7f, 60f, 70f, 2f, 64f }, new[] { Battle.玩家攻击力, Battle.玩家攻击速度, Battle.玩家最大血量, Battle.玩家血量, Battle.玩家拥有飞剑数, Battle.玩家积分 });
        Assert.Equal(new[] { 5f, 5f, 7f, 7f, 22f }, new[] { Battle.商品1价格, Battle.商品2价格, Battle.商品3价格, Battle.商品4价格, Battle.商品5价格 });
        // With no points, the purchase is refused and 玩家攻击力 stays at the 6 it reached above.
        Battle.玩家积分 = 0;
        Click("商品1购买按钮");
        Assert.Equal("积分不够哦,继续加油吧", TextOf("商店购买说明"));
        Assert.Equal(6, Battle.玩家攻击力);
    }

    [Fact]
    public void Joystick_moves_the_player_5_per_frame_inside_the_field()
    {
        Pick("近程角色选择按钮");
        // One frame after the press, x is 545. From x 998, one frame only reaches 1000, not 1003.
        GameObject.Find("玩家移动").GetComponent<Joystick>().OnPointerDown(new PointerEventData { position = new Vector2(640, 150) });
        Frames.Run(1);
        Assert.Equal(545f, Object("玩家").transform.position.x);
        Object("玩家").transform.position = new Vector3(998, 400, 0);
        Frames.Run(1);
        Assert.Equal(1000f, Object("玩家").transform.position.x);
    }
}
