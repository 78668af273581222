// Starts the game: does the host's part with the stand-in engine, running frames from typed commands.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static readonly string[] Keys = { "left", "right", "jump", "up", "escape" };

    static void Main(string[] args)
    {
        Scenes.Register();
        Host.Load(args.Length > 0 ? args[0] : "Start");
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            switch (words[0])
            {
                case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                    Run(seconds);
                    break;
                case "hold" when words.Length == 3 && Keys.Contains(words[1]) && float.TryParse(words[2], out float seconds):
                    Hold(words[1], seconds);
                    break;
                case "press" when words.Length == 2 && Keys.Contains(words[1]):
                    Hold(words[1], Host.Frame);
                    break;
                case "click" when words.Length == 2 && GameObject.Find(words[1]) != null:
                    Host.Click(GameObject.Find(words[1]));
                    Run(Host.Frame);
                    break;
                case "status":
                    Status();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Host.Frame) && !Host.Quitting; i++)
            Host.Step();
    }

    static void Hold(string key, float seconds)
    {
        Set(key, true);
        Run(seconds);
        Set(key, false);
        Run(Host.Frame);
    }

    static void Set(string key, bool held)
    {
        if (key == "left" || key == "right")
            Host.SetAxis("Horizontal", held ? (key == "left" ? -1 : 1) : 0);
        else if (key == "jump")
            Host.SetButton("Jump", held);
        else
            Host.SetKey(key == "up" ? KeyCode.UpArrow : KeyCode.Escape, held);
    }

    static void Status()
    {
        var player = GameObject.Find("Player");
        if (player == null)
        {
            Console.WriteLine("scene " + Host.Scene);
            return;
        }
        Vector3 p = player.transform.position, camera = GameObject.Find("Main Camera").transform.position;
        float fill = GameObject.Find("Gage1Black").GetComponent<Image>().fillAmount;
        int moon = Enumerable.Range(0, 9).First(i => GameObject.Find("Moon0" + i).GetComponent<Image>().color.a == 1);
        string count = GameObject.Find("ItemCount").GetComponent<TextMeshProUGUI>().text;
        string slot = count == null ? "none" : (GameObject.Find("ItemSlot").GetComponent<Image>().color.r > 0.5f ? "white x" : "black x") + count;
        Console.WriteLine($"scene {Host.Scene}, player ({p.x:0.00}, {p.y:0.00}), gauge {fill:0.000}, moon {moon}, item {slot}, paused {Manager.Instance.isPause}, camera ({camera.x:0.00}, {camera.y:0.00})");
    }
}
