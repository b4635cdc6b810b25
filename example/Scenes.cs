// What Unity's scene files would do: builds the Intro and Town scenes' objects as the editor lays
// them out, and sets their serialized fields. The art is blank placeholder sprites.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run before Engine.Load, which looks the scene's name up in Engine.Scenes and calls
/// what it finds there.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Intro"] = () => new GameObject("Intro").AddComponent<Intro>();
        Engine.Scenes["Town"] = BuildTown;
    }

    /// <summary>The running scene's object of that name, or null.</summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static void BuildTown()
    {
        // AddComponent runs Awake at once, so each of these instances is set as its line runs,
        // before any Start of the first frame.
        new GameObject("GameMaster").AddComponent<GameMaster>();
        new GameObject("SunCycle").AddComponent<SunCycle>();
        new GameObject("ItemSpawner").AddComponent<ItemSpawner>();
        var equipment = new GameObject("EquipmentMaster").AddComponent<EquipmentMaster>();
        // Each look gets three sprites, named "Hat 0" to "Hat 2" and so on; the creator tests
        // check those names.
        equipment.Skin2 = Sprites("Hair");
        equipment.Skin3 = Sprites("Hair secondary");
        equipment.Skin5 = Sprites("Beard");
        equipment.Skin6 = Sprites("Cloth");
        equipment.Skin7 = Sprites("Suit");
        equipment.Skin8 = Sprites("Hat");

        var canvas = new GameObject("Canvas").AddComponent<BeingsUI>();
        // Prefabs stay out of Engine.Objects, so they get no frames and are not printed; their
        // components are added after Engine.Prefab returns.
        canvas.BeingUIPrefab = Engine.Prefab("BeingUI");
        canvas.BeingUIPrefab.AddComponent<TextMeshProUGUI>();
        canvas.BeingDamageUIPrefab = Engine.Prefab("DamageUI");
        canvas.BeingDamageUIPrefab.AddComponent<TextMeshProUGUI>();
        canvas.BeingDamageUIPrefab.AddComponent<DestructionTimer>();

        var beings = new GameObject("Beings");
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        // Player 2 starts two units below Player 1, and only Player 1 gets the camera.
        Player("Player 1", 0, false).MainCamera = camera;
        Player("Player 2", -2, true);

        var spawner = new GameObject("EnemySpawner");
        spawner.transform.position = new Vector3(5, 0, -10);
        var enemySpawner = spawner.AddComponent<EnemySpawner>();
        enemySpawner.BeingsTab = beings;
        enemySpawner.EnemyPrefab = Engine.Prefab("Enemy");
        enemySpawner.EnemyPrefab.tag = "Enemy";
        // Stat 3 is resistance, so each hit on an enemy loses 1: an attacker with strength 2 rolls
        // 2 to 11 and deals 1 to 10.
        enemySpawner.EnemyPrefab.AddComponent<BeingCharacter>().BeingStats[3] = 1;
        enemySpawner.EnemyPrefab.AddComponent<CircleCollider2D>();

        // Child 0 is the creator panel, with one display object for each display field.
        var manager = new GameObject("CharacterCreationManager");
        var panel = new GameObject("CreatorPanel");
        panel.transform.SetParent(manager.transform);
        var creator = manager.AddComponent<CharacterCreationManager>();
        // The fields are set after AddComponent, so they are still null while the manager's Awake
        // runs. Each private instance field of type GameObject gets one display named after it,
        // and each GameObject[] field gets three, for example "Player1Defences[0]" to
        // "Player1Defences[2]".
        foreach (FieldInfo field in typeof(CharacterCreationManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(creator, Display(field.Name, panel));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(creator, Enumerable.Range(0, 3).Select(i => Display(field.Name + "[" + i + "]", panel)).ToArray());
        }
    }

    static Sprite[] Sprites(string kind) => Enumerable.Range(0, 3).Select(i => new Sprite { name = kind + " " + i }).ToArray();

    static Player Player(string name, float y, bool isSecondPlayer)
    {
        var body = new GameObject(name);
        body.transform.position = new Vector3(0, y, 0);
        var player = body.AddComponent<Player>();
        player.IsSecondPlayer = isSecondPlayer;
        body.AddComponent<Rigidbody2D>();
        var being = body.AddComponent<BeingCharacter>();
        // These are strength 2, dexterity 2, endurance 1, resistance 1 and charisma 0; at level 1,
        // Start sets HP to 1 + 1 + 1 = 3.
        being.BeingStats = new int[] { 2, 2, 1, 1, 0 };
        being.LegsAnimator = body.AddComponent<Animator>();

        var weapon = new GameObject("Weapon");
        weapon.transform.SetParent(body.transform);
        // With both radii at 0.5, the weapon reaches any collider whose centre lies within 1 of
        // its own, for example an enemy at x = 1.6 on the same y.
        weapon.transform.localPosition = new Vector3(0.6f, 0, 0);
        weapon.AddComponent<CircleCollider2D>().isTrigger = true;
        being.WeaponTrigger = weapon.AddComponent<WeaponTriggerDetection>();
        // The array is empty rather than null, so an attack with nothing in reach hits no one.
        being.WeaponTrigger.ListOfUnitsInTrigger = new GameObject[0];
        being.WeaponAnimator = weapon.AddComponent<Animator>();
        return player;
    }

    static GameObject Display(string name, GameObject panel)
    {
        var display = new GameObject(name);
        display.transform.SetParent(panel.transform);
        // The suffix is checked first, so "Player1ExpirienceSlider" gets a Slider and
        // "Player1Name" an InputField; other names containing "Skin" get an Image, and the rest
        // get a Text.
        if (name.EndsWith("Slider")) display.AddComponent<Slider>();
        else if (name.EndsWith("Name")) display.AddComponent<InputField>();
        else if (name.Contains("Skin")) display.AddComponent<Image>();
        else display.AddComponent<Text>();
        return display;
    }
}
