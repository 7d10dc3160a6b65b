using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with a fresh saved-progress file and a fixed seed, and
// sends it the example's commands; what the game prints is kept in Output.
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid() + ".txt");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();
    protected CommandReader Reader;

    protected GameTest()
    {
        Console.SetOut(Output);
        Reader = Program.Start(7, prefs, Output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Reader.Execute(command);
        }
    }

    // Starts the game again on the same saved progress, as a new launch does.
    protected void Relaunch()
    {
        PlayerPrefs.Save();
        Reader = Program.Start(7, prefs, Output);
    }

    protected static GameObject Active(string name)
    {
        return Host.ActiveObjects().FirstOrDefault(o => o.name == name);
    }

    protected static string TextOf(string name)
    {
        return Active(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameStats Stats { get { return GameManager.Instance.gameStats; } }

    // Starts a run and waits until the first platforms are laid.
    protected void Play()
    {
        Do("MainMenuScreen.PlayButtonClicked", "wait 1");
    }

    protected static PlayerScript Runner { get { return PlayerScript.instance; } }

    // A copy of a prefab in the runner's lane (or another), this far ahead of it.
    protected static GameObject Place(GameObject prefab, float ahead, int lane = -1)
    {
        Vector3 at = Runner.transform.position;
        return UnityEngine.Object.Instantiate(prefab, new Vector3(SceneBuilder.Lanes[lane < 0 ? Runner.currentLane : lane], 0, at.z + ahead), Quaternion.identity);
    }

    protected static GameObject PowerUp(int index, float ahead = 8)
    {
        return Place(PowerUpGenerator.instance.powerUps[index], ahead);
    }

    protected static GameObject Pooled(ObjectPooling pool, float ahead, int lane = -1)
    {
        GameObject item = pool.GetObject();
        item.transform.position = new Vector3(SceneBuilder.Lanes[lane < 0 ? Runner.currentLane : lane], 0, Runner.transform.position.z + ahead);
        item.SetActive(true);
        return item;
    }
}
