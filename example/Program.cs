// Reads typed commands from standard input; see README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene.Build(args.Contains("--test"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // With input redirected from a file or pipe, each command is echoed first, so the
            // transcript shows the command above its output.
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line.Trim());
            }
            try
            {
                // For call and rpc, rest holds the words after the path and the method, so "call A
                // B 1 2" gives {1, 2}. With two words or fewer it holds every word after the
                // command.
                string[] rest = words.Skip(words.Length > 2 ? 3 : 1).ToArray();
                switch (words[0])
                {
                    case "show": Console.Write(Scene.Screen()); break;
                    case "call": Scene.Call(words[1], words[2], rest); break;
                    case "rpc": Scene.Rpc(words[1], words[2], rest); break;
                    // The text is whatever follows the path, spaces included, so "type Box hello
                    // world" sets "hello world". With no text, as in "type Box", the field is set
                    // to an empty string.
                    case "type": Scene.Find(words[1]).GetComponent<UnityEngine.UI.InputField>().text = line.Trim().Split(' ', 3).ElementAtOrDefault(2) ?? string.Empty; break;
                    case "move": Scene.Find(words[1]).transform.position = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), 0); break;
                    case "wait": Scene.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "players": PhotonNetwork.playerList = Enumerable.Range(1, int.Parse(words[1])).Select(id => new PhotonPlayer(id)).ToArray(); break;
                    case "quit": return;
                    default: Console.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown by the called method, so the inner message
                // is the one printed. Any failure, a missing word included, prints one error line
                // and the loop reads the next command.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }
}
