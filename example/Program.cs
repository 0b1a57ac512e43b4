using System;
using UnityEngine;

// Opens Home, or the screen named by the first argument; then each line of input is pressed (a
// KeyCode name or a raw remote code, or "drag DX"), half a second of frames runs, and the state
// is printed. Ends at the end of input, or when the game quits.
Scene.Build(args.Length > 0 ? Enum.Parse<GameManager.SceneName>(args[0]) : GameManager.SceneName.Home);
bool quit = false;
Application.quitting += () => quit = true;
PlayerLoop.Frame();
Console.WriteLine(Scene.State());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "drag" && float.TryParse(words[1], out float dx))
    {
        Scene.Drag(dx);
    }
    else if (Enum.TryParse(line.Trim(), out KeyCode key))
    {
        PlayerLoop.Press(key);
    }
    else
    {
        Console.WriteLine("not a key: " + line);
        continue;
    }
    PlayerLoop.Run(0.5f);
    Console.WriteLine(Scene.State());
}
