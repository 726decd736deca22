// The engine's part: builds the scene and plays a frame a command.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds per frame, so 50 frames make a second; each accepted command runs at least one frame
    /// of this length.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Build();
        Console.WriteLine(Screen());
        // Reads commands until end of input, printing the screen or a can't message for each.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Do(line));
        }
    }

    public static void Build()
    {
        // Each Add runs Awake before it returns, so each manager's Instance is already set when
        // later lines and the first frame use it.
        Add<DataManager>("DataManager");
        Add<SaveManager>("SaveManager").nowSave = new Save { hp = 1000, atk = 10, def = 10, layer = 1, 圣光微 = true };
        Add<AudioManager>("AudioManager").button = new AudioClip { name = "button" };
        Add<UIManager>("UIManager").playerInfoText = Add<Text>("HUD");
        MonsterInfoManager info = Add<MonsterInfoManager>("MonsterInfoManager");
        info.monsterImage = Add<Image>("MonsterInfoPanel");
        // The panel is the image's own object, so hiding it also hides the info text added to that
        // object.
        info.panel = info.monsterImage.gameObject;
        info.infoText = info.panel.AddComponent<Text>();
        info.panel.SetActive(false);
        XZFDialog dialog = Add<XZFDialog>("XZFDialog");
        dialog.textDisplay = Add<Text>("Dialog");
        dialog.dialog = dialog.textDisplay.gameObject;
        dialog.dialog.SetActive(false);
        Add<XZFCaptureScreen>("XZFCaptureScreen");
        Add<InitializeGleyAds>("InitializeGleyAds");
        Add<XZFShowInterstitial>("XZFShowInterstitial");
        Floor();
        // This first frame runs each Start once, before the HUD and the damage figures are first
        // filled.
        Application.RunFrame(FrameTime);
        UIManager.Instance.UpdatePlayerInfo();
    }

    // The floor's enemies, built anew in a row.
    static void Floor()
    {
        // Only active enemies are found; Destroy removes each one together with its label and
        // sprite children before the list is read again.
        Array.ForEach(UnityEngine.Object.FindObjectsOfType<XZFEnemy>(), enemy => UnityEngine.Object.Destroy(enemy.gameObject));
        List<Monster> monsters = MonsterList.ReadPersistent();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            XZFEnemy enemy = Add<XZFEnemy>(monster.id);
            // The list index becomes x, so the same list order puts each monster in the same place
            // on every rebuild.
            enemy.transform.position = new Vector2(i, 0);
            enemy.enemyName = monster.enemyName;
            enemy.hp = monster.hp;
            enemy.atk = monster.atk;
            enemy.def = monster.def;
            enemy.exp = monster.exp;
            enemy.coin = monster.coin;
            // The label is a child, so Screen reaches it with GetComponentInChildren; the enemy's
            // own object has no Text.
            Add<Text>("Label").transform.parent = enemy.transform;
            SpriteRenderer sprite = Add<SpriteRenderer>("Sprite");
            sprite.sprite = new Sprite { name = monster.id };
            sprite.transform.parent = enemy.transform;
        }
    }

    public static string Do(string line)
    {
        // The added space makes Split give two parts even for a bare command: "skip" gives "skip"
        // and an empty argument.
        string[] words = (line.Trim() + " ").Split(' ', 2);
        string argument = words[1].Trim();
        // The argument is looked up as an active object's name, which for enemies is the monster
        // id; a miss leaves enemy null.
        XZFEnemy enemy = GameObject.Find(argument)?.GetComponent<XZFEnemy>();
        KeyCode[] keys = { };
        float wait = 0;
        // A case whose when-test fails falls to default, which returns the message without running
        // any frame: "info nobody" or "key B" does nothing.
        switch (words[0])
        {
            case "key" when Enum.TryParse(argument, out KeyCode key):
                keys = new[] { key };
                break;
            case "talk" when Resources.Load<TextAsset>("Dialog/" + argument) != null:
                XZFDialog.Instance.StartDialog(argument);
                break;
            case "next" when XZFDialog.Instance.dialog.activeSelf:
                XZFDialog.Instance.NextSentence();
                break;
            case "skip":
                XZFDialog.Instance.SkipDialog();
                break;
            case "wait" when float.TryParse(argument, out wait):
                break;
            case "info" when enemy != null:
                enemy.ShowMonsterInfo();
                break;
            case "fight" when enemy != null:
                enemy.GetComponent<EventEnemy>().GoEvent();
                break;
            case "floor":
                Floor();
                break;
            case "ad":
                XZFShowInterstitial.Instance.ShowAds();
                break;
            default:
                return $"can't '{line}'";
        }
        // The keys count as pressed only in this first frame.
        Application.RunFrame(FrameTime, keys);
        // Frames are counted in unscaled seconds, the first one included, so "wait 1" runs about
        // 50 frames. Under time scale 0 they still run, but Time.time stands still.
        for (float waited = FrameTime; waited < wait; waited += FrameTime)
        {
            Application.RunFrame(FrameTime);
        }
        return Screen();
    }

    public static string Screen()
    {
        string screen = $"time scale {Time.timeScale} | {UIManager.Instance.playerInfoText.text}";
        foreach (XZFEnemy enemy in UnityEngine.Object.FindObjectsOfType<XZFEnemy>())
        {
            Text label = enemy.GetComponentInChildren<Text>();
            screen += $"\n{enemy.gameObject.name} {enemy.enemyName}: {label.text} ({(label.color == Color.red ? "red" : "white")})";
        }
        if (XZFDialog.Instance.dialog.activeSelf)
        {
            screen += "\ndialog: " + XZFDialog.Instance.textDisplay.text;
        }
        MonsterInfoManager info = MonsterInfoManager.Instance;
        if (info.panel.activeSelf)
        {
            screen += $"\ninfo: {info.infoText.text} (sprite {info.monsterImage.sprite.name})";
        }
        return screen;
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
