using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's scripts: creates the scene's objects, links the scripts'
/// fields to them by name, calls each Start, turns typed commands into button clicks and prints the
/// screen.
/// </summary>
public class Scene
{
    static readonly string[] Faces = { "Die1", "Die2", "Die3", "Die4", "Die5", "Die6", "Dice1", "Dice2", "Dice3", "Dice4", "Dice5", "Dice6" };
    static readonly string[] Labels = { "HighestScore", "UserNameLabel", "currScoreText", "currHealth", "currLevel", "LoseMessage" };
    static readonly string[] Buttons = { "StartButton", "HigherButton", "LowerButton", "SaveButton" };

    public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    public readonly StartScript StartScript;
    public readonly HigherScript HigherScript;
    public readonly LowerScript LowerScript;
    public readonly SaveScript SaveScript;
    public bool Quit { get; private set; }

    public Scene()
    {
        foreach (string name in Faces)
        {
            Add(name);
        }
        foreach (string name in Labels.Append("inputField"))
        {
            Add(name).AddComponent<TextMeshProUGUI>();
        }
        Objects["LoseMessage"].GetComponent<TMP_Text>().text = "You lose!";
        foreach (string name in Buttons)
        {
            Add(name).AddComponent<Button>();
        }
        StartScript = Add("StartScript").AddComponent<StartScript>();
        HigherScript = Add("HigherScript").AddComponent<HigherScript>();
        LowerScript = Add("LowerScript").AddComponent<LowerScript>();
        SaveScript = Add("SaveScript").AddComponent<SaveScript>();
        Application.quitting += () => Quit = true;

        MonoBehaviour[] scripts = { StartScript, HigherScript, LowerScript, SaveScript };
        foreach (MonoBehaviour script in scripts)
        {
            // The scene's links: each public field of an object or component type points at the
            // object of the same name, or at its component of that type.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!Objects.TryGetValue(field.Name, out GameObject target))
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(script, target);
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(script, target.GetComponent(field.FieldType));
                }
            }
        }
        foreach (MonoBehaviour script in scripts)
        {
            script.GetType().GetMethod("Start", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, null);
        }
    }

    GameObject Add(string name)
    {
        return Objects[name] = new GameObject(name);
    }

    /// <summary>Runs one typed command; returns what the host has to say, or null.</summary>
    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        switch (words[0])
        {
            case "start":
                Objects["inputField"].GetComponent<TMP_Text>().text = words.Length > 1 ? words[1] : "";
                return Click("StartButton", StartScript.ClickStart);
            case "higher":
                return Click("HigherButton", HigherScript.OnHigherClick);
            case "lower":
                return Click("LowerButton", LowerScript.OnLowerClick);
            case "save":
                return Click("SaveButton", SaveScript.SaveGame);
            default:
                return "Commands: start NAME, higher, lower, save";
        }
    }

    string Click(string button, Action onClick)
    {
        if (!Objects[button].GetComponent<Button>().enabled)
        {
            return button + " is off";
        }
        onClick();
        return null;
    }

    /// <summary>The faces shown, first die then second, e.g. "Die3 Dice5".</summary>
    public string DiceShown()
    {
        return string.Join(" ", Faces.Where(name => Objects[name].activeSelf));
    }

    /// <summary>The active labels with text, the dice shown and the buttons that are on.</summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (string name in Labels)
        {
            string text = Objects[name].GetComponent<TMP_Text>().text;
            if (Objects[name].activeSelf && text != "")
            {
                screen.AppendLine(text);
            }
        }
        screen.AppendLine("Dice: " + DiceShown());
        screen.Append("Buttons on: " + string.Join(" ", Buttons.Where(name => Objects[name].GetComponent<Button>().enabled)));
        return screen.ToString();
    }

    public static void Main()
    {
        Scene scene = new Scene();
        Console.WriteLine(scene.Screen() + "\n");
        string line;
        while (!scene.Quit && (line = Console.ReadLine()) != null)
        {
            string said = scene.Run(line);
            if (said != null)
            {
                Console.WriteLine(said);
            }
            Console.WriteLine(scene.Screen() + "\n");
            // Real time passes while a routine waits, such as the pause before the game quits.
            while (MonoBehaviour.Waiting > 0)
            {
                Thread.Sleep(1000);
                MonoBehaviour.Pass(1f);
            }
        }
    }
}
