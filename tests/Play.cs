using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs at full time and sound, and plays through the host's
/// scenes and frames as the console does.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Host.register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        EngineHost.quit = false;
        EngineHost.pointer = null;
    }

    // Loads the scene and runs its first frame.
    protected static void load(int scene)
    {
        EngineHost.load(scene);
        EngineHost.frame();
    }

    // The level scene opened on level id with the car car.
    protected static void level(int id, int car = 0)
    {
        PlayerPrefs.SetInt("cur_lvl_id", id);
        PlayerPrefs.SetInt("Select_car", car);
        load(2);
    }

    // Plays level id to its finish, through its checkpoints in mode 3.
    protected static void finish_level(int id)
    {
        level(id);
        for (int k = 0; k < 3 && id % 5 == 3; k++)
        {
            Host.touch("point" + id + "_" + k, "Player");
        }
        Host.touch("finish" + id, "Player");
    }

    // The menu with the garage open and started.
    protected static void garage()
    {
        load(1);
        press("col_garage");
        EngineHost.frame();
    }

    protected static void press(string collider)
    {
        Host.point(collider);
        Host.click();
    }

    protected static T the<T>(string name)
    {
        return Host.find(name).GetComponent<T>();
    }

    protected static bool active(string name)
    {
        return Host.find(name).activeInHierarchy;
    }

    protected static string text(string name)
    {
        return the<UnityEngine.UI.Text>(name)?.text ?? the<TextMesh>(name).text;
    }

    protected static int anim(string name, string parameter)
    {
        return the<Animator>(name).GetInteger(parameter);
    }

    protected static int pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected static Manager_parking gm
    {
        get { return the<Manager_parking>("GM"); }
    }

    // What the scripts print while act runs.
    protected static string printed(Action act)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
