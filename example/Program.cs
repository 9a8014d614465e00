// Does the Unity editor's and the player's part: builds the scene and runs typed commands.
using System;
using System.Linq;
using BelvaLia.Controllers;
using BelvaLia.Controllers.Radar;
using BelvaLia.InputModel;
using BelvaLia.PhysicsModel;
using BelvaLia.Weapons;
using BelvaLia.Weapons.Alarm;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Creates a named object holding one T; a null parent leaves it at the root, and on an active
    /// object any Awake of T runs before this returns.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Creates the object already inactive, so components added to it later are not woken until it
    /// or a copy of it is activated.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    public static void Build()
    {
        // Reset empties the object list and pending invokes, so each Build, one per test, starts
        // without earlier objects.
        Engine.Reset();
        Make<InputController>("Input");
        Make<FollowTargetCamera>("Camera");
        Make<RadarSystem>("Radar");
        var ui = Make<UIGameController>("HUD");
        // Fills every public Text, Image and GameObject field of the HUD by reflection with a new
        // object named after the field; GameObject fields get inactive objects, so they start
        // hidden.
        foreach (var field in typeof(UIGameController).GetFields())
        {
            if (field.FieldType == typeof(Text))
                field.SetValue(ui, Make<Text>(field.Name));
            if (field.FieldType == typeof(Image))
                field.SetValue(ui, Make<Image>(field.Name));
            if (field.FieldType == typeof(GameObject))
                field.SetValue(ui, Hidden(field.Name));
        }
        // These sprites carry only a name, which Run prints for the sprite shown in WeaponIcon.
        ui.WeaponIcons = "WeaponMinigun WeaponMiniRocket WeaponMortar WeaponRocket WeaponBomb Standard".Split(' ').Select(name => new Sprite { name = name }).ToArray();

        // The prefab stays inactive, and the children below are parented to it, so none of its
        // components wake here.
        var prefab = Hidden("Helicopter");
        var player = prefab.AddComponent<HelicopterPlayerController>();
        prefab.AddComponent<HelicopterPhysicsModel>();
        player.WeaponController = prefab.AddComponent<WeaponController>();
        // Component order fixes weapon order: WeaponController collects Weapons in that order, so
        // index 0 is this minigun with the default 30 rounds and index 1 is a Standard weapon with
        // 4.
        prefab.AddComponent<Weapon>().WeaponType = WeaponType.WeaponMinigun;
        prefab.AddComponent<Weapon>().AmmoMax = 4;
        prefab.AddComponent<WeaponAlarm>();
        prefab.AddComponent<PlayerDamageManager>();
        player.MainRotorController = Make<RotorController>("MainRotor", prefab);
        player.SubRotorController = Make<RotorController>("TailRotor", prefab);
        player.ExhaustController = Make<ExhaustController>("Exhaust", prefab);
        player.DustAirController = Make<DustAirController>("Dust", prefab);
        player.HelicopterSound = Make<HelicopterSoundController>("Sound", prefab);
        // HelicopterSoundController looks up the AudioSource on its own object, so the AudioSource
        // goes on the same child.
        player.HelicopterSound.gameObject.AddComponent<AudioSource>();

        var spawn = Make<GameController>("GameController");
        spawn.transform.position = new Vector3(10, 0, 20);
        spawn.PlayerPrefab = prefab.transform;
    }
}

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    public static string Run(string line)
    {
        var command = line.Trim();
        // Words split on single spaces, so "90  W" yields an empty word and is refused.
        var words = command.Split(' ');
        var ui = UIGameController.runtime;
        // Only active objects are found, so before the helicopter spawns or after it is destroyed
        // this is null, and hit, radar and rocket commands end as "cannot do".
        var alarm = UnityEngine.Object.FindObjectOfType<WeaponAlarm>();
        // switch counts only while the player HUD shows; otherwise it too ends as "cannot do".
        if (command == "switch" && ui.PlayerUI.activeSelf)
            ui.SwitchUpWeapon();
        else if (command == "info")
            ui.ShowInfo();
        else if (command == "hide")
            ui.HideInfo();
        else if (command == "restart")
            ui.RestartGame();
        else if (alarm && command.StartsWith("hit ") && float.TryParse(command[4..], out var damage))
            alarm.GetComponent<PlayerDamageManager>().ApplyDamage(damage);
        else if (alarm && command is "radar on" or "radar off")
            alarm.RadarAlarm(command.EndsWith("on"));
        else if (alarm && command is "rocket on" or "rocket off")
            alarm.RocketAlarm(command.EndsWith("on"));
        else if (int.TryParse(words[0], out var frames) && words.Skip(1).All(Enum.GetNames<KeyCode>().Contains))
        {
            // A number followed by case-sensitive key names holds exactly those keys for that many
            // frames; with no names, no key is held.
            Input.held = words.Skip(1).Select(Enum.Parse<KeyCode>).ToHashSet();
            for (var i = 0; i < frames; i++)
                Engine.Frame();
        }
        else
            return "cannot do: " + line;

        var helicopter = UnityEngine.Object.FindObjectOfType<HelicopterPlayerController>();
        return (helicopter ? $"helicopter {helicopter.transform.position} engine {((HelicopterPhysicsModel)helicopter.PhysicsModel).EngineValue:0.00} rotors {helicopter.MainRotorController.RotarSpeed:0.0}/{helicopter.SubRotorController.RotarSpeed:0.0} dust {Shown(helicopter.DustAirController.gameObject)} pitch {helicopter.HelicopterSound.GetComponent<AudioSource>().pitch:0.00}" : "no helicopter")
            + $" | HUD {Shown(ui.PlayerUI)} HP {ui.HpValueText.text} ({ui.HpIcon.fillAmount:0.00}) {ui.WeaponIcon.sprite?.name} {ui.BulletCount.text} reload {ui.ReloadProcess.fillAmount:0.00} radar {Shown(ui.EnemyRadarAlarm)}"
            + $" rocket {Shown(ui.RocketAlarm)} flight {ui.UpDragView.text} {ui.HeigthUpView.text} {ui.HeigthView.text} {ui.EngineForceView.text} {Shown(ui.EngineForceView.gameObject)}";
    }

    static string Shown(GameObject gameObject) => gameObject.activeSelf ? "on" : "off";
}
