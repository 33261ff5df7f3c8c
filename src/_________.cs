/*
 * Each frame, moves the object by five times the joystick axes, then clamps it to x 100–1000 and y
 * 180–1650.
 */
using UnityEngine;

public class 玩家属性和操作脚本 : MonoBehaviour
{
    public Joystick 玩家移动;//摇杆变量


    public void 玩家操作()
    {
        //玩家上下左右操作值
        float hor = 玩家移动.Horizontal;
        float ver = 玩家移动.Vertical;
        //玩家上下左右操作值乘以一个值能让角色移动的更快一些
        transform.Translate(hor * 5, ver * 5, 0);

    }

    private void 玩家移动范围限制()
    {
        //玩家移动范围限制
        if (transform.position.x <= 100f)
        {
            // Assigning a Vector2 to position also sets z to 0.
            transform.position = new Vector2(100f, transform.position.y);
        }
        if (transform.position.x >= 1000f)
        {
            transform.position = new Vector2(1000f, transform.position.y);
        }
        if (transform.position.y >= 1650f)
        {
            transform.position = new Vector2(transform.position.x, 1650f);
        }
        if (transform.position.y <= 180)
        {
            transform.position = new Vector2(transform.position.x, 180f);
        }
    }
     void Update()
    {
        玩家操作();
        // Clamping runs after the move, so a step that carries x past 1000 is pulled back to 1000
        // before the frame ends.
        玩家移动范围限制();

    }
}
