using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program's own scenes on a fresh saved-data file and a fixed random seed, and
// drives them through the example's command runner.
public abstract class Game
{
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        UnityEngine.Random.InitState(1);
        Console.SetOut(log);
        Upgradepage.Gunindexvalue = 0;
        Menupage.IsFromChallengespage = Menupage.IsFromDayNightmodepage = Menupage.IsMultiplayer = false;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
}
