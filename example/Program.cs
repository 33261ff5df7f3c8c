// The host's part: registers the scenes' builders, loads the scene named on the command line (开始游戏场景
// by default), then runs frames and reads typed commands until standard input ends.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Scenes.Register();
Frames.Load(args.Length > 0 ? args[0] : "开始游戏场景");
Joystick touched = null;
PointerEventData pointer = new PointerEventData();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                Find<Button>(words[1])?.onClick.Invoke();
                break;
            case "touch":
                touched = Find<Joystick>(words[1]);
                pointer.position = new Vector2(float.Parse(words[2]), float.Parse(words[3]));
                touched?.OnPointerDown(pointer);
                break;
            case "drag":
                pointer.position = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                if (touched == null) Console.WriteLine("no joystick is touched");
                else touched.OnDrag(pointer);
                break;
            case "release":
                touched?.OnPointerUp(pointer);
                touched = null;
                break;
            case "frames":
                Frames.Run(int.Parse(words[1]));
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line + " (click, touch, drag, release, frames, show)");
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("usage: click NAME | touch NAME X Y | drag X Y | release | frames N | show");
    }
}

static T Find<T>(string name) where T : class
{
    T found = GameObject.Find(name)?.GetComponent<T>();
    if (found == null)
        Console.WriteLine("no active " + typeof(T).Name + " named " + name);
    return found;
}

static void Show()
{
    foreach (GameObject o in Frames.sceneObjects)
    {
        if (!o.activeInHierarchy)
            continue;
        string line = o.name + " " + o.transform.position;
        if (o.GetComponent<Text>() is Text text) line += " \"" + text.text.Replace("\n", " / ") + "\"";
        if (o.GetComponent<Slider>() is Slider slider) line += " value " + slider.value.ToString("0.##");
        if (o.GetComponent<Joystick>() is Joystick stick) line += " H " + stick.Horizontal.ToString("0.##") + " V " + stick.Vertical.ToString("0.##");
        Console.WriteLine(line);
    }
}
