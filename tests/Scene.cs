// Shared by the tests: loads a scene as example/ builds it, with PlayerPrefs in a fresh temporary file.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected readonly StringWriter output = new StringWriter();

    protected Scene()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Time.timeScale = 1;
        Scenes.Register();
        System.Console.SetOut(output);
    }

    protected static void Load(string scene) => Frames.Load(scene);
    protected static GameObject Object(string name) => Frames.sceneObjects.First(o => o.name == name);
    protected static void Click(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    protected static string TextOf(string name) => Object(name).GetComponent<Text>().text;
}
