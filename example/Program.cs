/*
 * Reads standard input and steps the game frame by frame. Scene builders are registered, Title is
 * requested and one frame is stepped before the first line is read. A "click" line calls one of
 * three TitleManager methods by reflection. A line starting with a frame count holds the listed
 * keys through Host.Hold for that many Host.Step calls and then releases them. Both print the
 * status line afterwards. Any other input prints the usage text and reads on, and the loop ends at
 * end of input or once Host.Quit is set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does Unity's part: loads Title, feeds typed input a line at a time, steps frames, and prints
// where everything is after each line.
Scenes.Register();
SceneManager.LoadScene("Title");
Host.Step();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click")
    {
        var title = UnityEngine.Object.FindAnyObjectByType<TitleManager>();
        // Only these three names reach GetMethod, so no other public method can be invoked, and a
        // click is refused when no TitleManager is found.
        if (title == null || !(words[1] is "StartGame" or "Setting" or "QuitGame"))
            Console.WriteLine($"no {words[1]} button here");
        else
            typeof(TitleManager).GetMethod(words[1]).Invoke(title, null);
    }
    else if (words.Length > 0 && int.TryParse(words[0], out int frames) && words.Skip(1).All(word => Key(word) != null))
    {
        // This branch is taken only when every word after the count is a known key, so a misspelt
        // key falls to the usage text; e.g. "30 Right Space" holds RightArrow and Space for 30
        // steps, stopping early if Quit is set, then Hold() with no keys releases them.
        Host.Hold(words.Skip(1).Select(word => Key(word).Value).ToArray());
        for (int i = 0; i < frames && !Host.Quit; i++)
            Host.Step();
        Host.Hold();
    }
    else
    {
        Console.WriteLine("input: N [Left Right Space J LeftShift R Mouse0]  |  click StartGame|Setting|QuitGame");
        continue;
    }
    Console.WriteLine(Status());
}

// Left and Right map to the arrow keys; any other word must match a KeyCode name exactly, since
// this Enum.TryParse overload is case-sensitive, or the result is null.
static KeyCode? Key(string word) =>
    Enum.TryParse(word is "Left" or "Right" ? word + "Arrow" : word, out KeyCode key) ? key : null;

static string Status()
{
    // Joins one entry per component of type T over every object in Host.Objects, space-separated;
    // no such component gives an empty string.
    string Where<T>(Func<T, string> show) where T : Component =>
        string.Join(" ", Host.Objects.SelectMany(g => g.GetComponents<T>()).Select(show));
    return $"= {Time.time:0.00} {Host.Scene} | player {Where<PlayerController>(p => p.transform.position.ToString())}"
        + $" | enemies {Where<EnemyController>(e => e.gameObject.name + e.transform.position + (e.GetIsBubbled() ? " bubbled" : ""))}"
        + $" | projectiles {Where<Projectile>(p => p.transform.position.ToString())} | items {Where<Visit>(i => i.transform.position.ToString())}";
}
