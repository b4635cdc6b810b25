using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the example's Town scene, runs its first frame, and acts as a player would.
/// </summary>
public abstract class TownTest
{
    protected TownTest()
    {
        Engine.ClearInput();
        Scenes.Register();
        Engine.Load("Town");
        Run(0.02f);
    }

    protected static CharacterCreationManager Creator => CharacterCreationManager.instance;

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) Engine.Frame(0.02f);
    }
    protected static GameObject Find(string name) => Scenes.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static BeingCharacter Being(string name) => Find(name).GetComponent<BeingCharacter>();
}
