using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game: builds the scene, runs its first frame, then plays the commands typed on
// standard input, one a line, and prints a status line after each.
var scene = GameScene.Build();
Host.Frame();
Console.WriteLine(scene.Status());
for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN).ToArray();
    bool Takes(int count) => n.Length == count && !n.Any(float.IsNaN);
    switch (words.FirstOrDefault())
    {
        case "tap" when Takes(2): scene.Tap(n[0], n[1]); break;
        case "swipe" when Takes(4): scene.Swipe(n[0], n[1], n[2], n[3]); break;
        case "flick" when Takes(4): scene.Swipe(n[0], n[1], n[2], n[3], moved: false); break;
        case "back" when Takes(0): scene.Back(); break;
        case "wait" when Takes(1): scene.Wait(n[0]); break;
        default:
            Console.WriteLine($"not a command: \"{line}\" (tap X Y, swipe X1 Y1 X2 Y2, flick X1 Y1 X2 Y2, back, wait S)");
            continue;
    }
    Console.WriteLine(scene.Status());
}
