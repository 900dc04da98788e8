using System;
using UnityEngine.SceneManagement;

// The host's part: registers the scenes and prefabs, loads the menu, then runs the commands on standard input.
Scenes.Register();
SceneManager.LoadScene("Menu");
Commands.Run(Console.In);
