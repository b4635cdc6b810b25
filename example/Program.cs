// Does the engine's part: plays the scenes that Scenes builds, in frames of 0.02 s, and reads the
// player's input as commands from standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Numbers are parsed and printed with the invariant culture, so "axis Horizontal 0.5" reads the
// dot as the decimal point on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Engine.Load("Intro");
string line;
while ((line = Console.ReadLine()) != null)
{
    // There are at most three words, and the last keeps any spaces of the rest of the line, so
    // "type Player1Name Ann Lee" puts "Ann Lee" into the field.
    string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    float number = 0;
    MethodInfo click = null;
    // A released key or button counts only during the next frame, because Frame clears them at its
    // end. "click" calls a public method without parameters that CharacterCreationManager itself
    // declares. "wait 1" runs Math.Round(1 / 0.02) = 50 frames, while "wait 0.01" rounds 0.5 to
    // even, which is 0, so no frame runs.
    if ((command == "key" || command == "button") && words.Length == 2)
        Engine.Release(words[1]);
    else if (command == "axis" && words.Length == 3 && float.TryParse(words[2], out number))
        Engine.SetAxis(words[1], number);
    else if (command == "click" && words.Length == 2 && CharacterCreationManager.instance != null
        && (click = typeof(CharacterCreationManager).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)) != null)
        click.Invoke(CharacterCreationManager.instance, null);
    else if (command == "type" && words.Length == 3 && Scenes.Find(words[1])?.GetComponent<InputField>() is InputField field)
        field.text = words[2];
    else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out number))
        for (int frame = 0; frame < Math.Round(number / 0.02f); frame++) Engine.Frame(0.02f);
    else if (command == "show" && words.Length == 1)
        Show();
    else
        Console.WriteLine("Unknown command: " + line);
}

static void Show()
{
    // With no GameMaster only the scene name prints; otherwise SunCycle.instance must exist too,
    // giving for example "Town, day 1, day".
    Console.WriteLine(Engine.SceneName + (GameMaster.instance == null ? "" : ", day " + GameMaster.instance.DateDay + (SunCycle.instance.IsDay ? ", day" : ", night")));
    foreach (GameObject gameObject in Engine.Objects)
        Console.WriteLine("  " + gameObject.name + " " + gameObject.transform.position + (gameObject.activeSelf ? " active" : " inactive")
            + string.Concat(gameObject.GetComponents<Component>().Select(Describe)));
}

// The first matching case wins, and a component of any other type adds nothing to the object's
// line.
static string Describe(Component component) => component switch
{
    Text text => " text \"" + text.text + "\"",
    InputField input => " input \"" + input.text + "\"",
    Slider slider => " slider " + slider.value,
    Image image => " sprite " + image.sprite?.name,
    TextMeshProUGUI label => " \"" + label.text + "\" alpha " + label.color.a.ToString("0.00"),
    Animator animator => " ShouldMove=" + animator.GetBool("ShouldMove") + " ShouldAttack=" + animator.GetBool("ShouldAttack"),
    WeaponTriggerDetection weapon => " in reach [" + string.Join(", ", weapon.ListOfUnitsInTrigger.Select(unit => unit.name)) + "]",
    BeingCharacter being => " HP " + being.BeingHP,
    _ => ""
};
