// The start: plays the engine's part (Scenes builds each scene when it loads; frames, taps and
// keys) and the Android activity's (send). Reads one command a line until quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes.Start has already built and started the main menu before the first command is read;
    /// the loop stops at end of input or at a line that is exactly quit once trimmed.
    /// </summary>
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Run(string line)
    {
        // A limit of four pieces keeps the rest of the line in the last one, so send's ARG may
        // contain spaces: "send A B two words" gives words[3] "two words".
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        // A blank line is ignored without even the echo.
        if (words.Length == 0)
            return;
        Console.WriteLine("> " + line.Trim());
        // A known word with the wrong count of words falls through to the usage line;
        // Enum.TryParse is case-sensitive, so "key escape" prints usage too. Wait rounds seconds
        // times 30 to whole frames: "wait 0.5" runs 15.
        if (words[0] == "tap" && words.Length == 2)
            Tap(words[1]);
        else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            Engine.Press(key);
        else if (words[0] == "wait" && words.Length == 2)
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "send" && words.Length >= 3)
            Send(words[1], words[2], words.Length == 4 ? words[3] : "");
        else if (words[0] == "look")
            Look();
        else
            Console.WriteLine("commands: tap NAME, key Escape|Q|E, wait SECONDS, send OBJECT METHOD [ARG], look, quit");
    }

    // A player's tap on the active button NAME, then one frame.
    static void Tap(string name)
    {
        // Takes the first active object named NAME that has a Button, in hierarchy order; a button
        // that can't be tapped is skipped without a message.
        Button button = Engine.All().Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
            Console.WriteLine("no button " + name + " on screen");
        else if (button.interactable)
            button.onClick.Invoke();
        // The frame runs even when nothing was tapped, so a LoadScene called by the handler takes
        // effect at this frame's end.
        Engine.Frame();
    }

    // The activity's UnitySendMessage, then one frame.
    static void Send(string objectName, string method, string arg)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
            Console.WriteLine("no object " + objectName);
        else
            target.SendMessage(method, arg);
        Engine.Frame();
    }

    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (GameObject g in Engine.All().Where(g => g.activeInHierarchy))
        {
            if (g.GetComponent<Text>() != null)
                Console.WriteLine("  " + g.name + ": " + g.GetComponent<Text>().text);
            if (g.GetComponent<Image>() != null)
                Console.WriteLine("  " + g.name + " (image " + Math.Round(g.GetComponent<Image>().fillAmount * 100) + "%)");
            if (g.GetComponent<Button>() != null)
                Console.WriteLine("  [" + g.name + "]" + (g.GetComponent<Button>().interactable ? "" : " (can't tap)")
                    + (g.GetComponent<Animator>() != null && g.GetComponent<Animator>().enabled ? " (animated)" : ""));
            if (g.GetComponent<Rigidbody>() != null)
                Console.WriteLine("  " + g.name + " at " + g.transform.position + (g.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll ? ", frozen" : ""));
        }
    }
}
