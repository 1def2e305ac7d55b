// The start: builds the level and runs it on key presses read from standard input, one line a frame:
// the KeyCode names held, optionally led by a count of frames; "quit" and "exit" press the pause menu's buttons.
using System;
using System.Linq;
using UnityEngine;

Host.AddScene(Level.Name, Level.Build);
Level.Build();
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    bool counted = words.Length > 0 && int.TryParse(words[0], out _);
    int frames = counted ? int.Parse(words[0]) : 1;
    string[] keys = words.Skip(counted ? 1 : 0).Where(w => w != "quit" && w != "exit").ToArray();
    string unknown = keys.FirstOrDefault(w => !Enum.GetNames<KeyCode>().Contains(w));
    if (unknown != null)
    {
        Console.WriteLine("unknown word '" + unknown + "': line skipped");
        continue;
    }
    if (words.Contains("quit"))
    {
        Level.PauseMenu.GetComponent<AuxPause>().QuitGame();
    }
    if (words.Contains("exit"))
    {
        Level.PauseMenu.GetComponent<DestroyAudioOnExit>().destrulle();
    }
    if (!Host.HasQuit)
    {
        Host.Run(frames, keys.Select(Enum.Parse<KeyCode>).ToArray());
    }
    GameObject player = GameObject.FindWithTag("player"), boss = GameObject.FindWithTag("boss");
    Console.WriteLine("frame " + Time.frameCount
        + (player == null ? ": no player" : ": player " + player.transform.position + " hp " + player.GetComponent<PlayerStats>().current_hp_)
        + (boss == null ? ", no boss" : ", boss " + boss.transform.position + " health " + boss.GetComponent<BossHealth>().boss_health_));
}
