/*
 * Drives the game through Program's commands and checks the printed screen, the save and files on
 * disk. Each test starts from a fresh scene. The constructor points persistentDataPath and the
 * working directory at a new temporary folder, destroys the objects left from the previous test,
 * and builds again. Parallel runs are turned off because the scene, Time and each Instance field
 * are static and shared between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const string FirstSentence = "dialog: 勇士，你终于醒了。";
    static Save Save => SaveManager.Instance.nowSave;

    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // Relative names such as Monster.json and the screenshot files then resolve inside that
        // folder.
        Directory.SetCurrentDirectory(Application.persistentDataPath);
        Array.ForEach(UnityEngine.Object.FindObjectsOfType<Component>(), c => UnityEngine.Object.Destroy(c.gameObject));
        Program.Build();
    }

    [Fact]
    public void Dialog_types_each_sentence_clean_then_hides_and_fires_over()
    {
        int over = 0;
        XZFDialog.Instance.dialogOverEvent.AddListener(() => over++);
        Program.Do("talk Intro");
        Assert.DoesNotContain("dialog", Program.Do("skip"));
        Program.Do("talk Intro");
        // Starting again over a running dialog must still show the whole first sentence after a
        // second.
        Program.Do("talk Intro");
        Assert.EndsWith(FirstSentence, Program.Do("wait 1"));
        Program.Do("next");
        Program.Do("next");
        Assert.Equal(1, over);
        Assert.DoesNotContain("dialog", Program.Do("next"));
        Assert.Equal(2, over);
    }

    [Fact]
    public void Labels_preview_damage_only_while_the_save_holds_圣光微()
    {
        string screen = Program.Screen();
        Assert.Contains("slime 绿史莱姆: 50 (white)", screen);
        Assert.Contains(": 380 (white)", screen);
        Assert.Contains(": ??? (red)", screen);
        XZFEnemy slime = GameObject.Find("slime").GetComponent<XZFEnemy>();
        slime.addDamagePercent = 0.1f;
        Assert.Equal(150, slime.UpdatePlayerDamage());
        slime.addDamagePercent = 0;
        slime.addDamage = 7;
        Save.def = 100;
        Assert.Equal(7, slime.UpdatePlayerDamage());
        Save.圣光微 = false;
        UIManager.Instance.UpdatePlayerInfo();
        // Without 圣光微 the labels are blank and red.
        Assert.Contains(":  (red)", Program.Screen());
        // An enemy with no label child must not break a frame.
        new GameObject("unlabelled").AddComponent<XZFEnemy>();
        Application.RunFrame(0.02f);
    }

    [Fact]
    public void Info_shows_the_enemys_values()
    {
        Assert.EndsWith("hp 500 atk 100 def 10 add 0 damage ??? coin 20 exp 10 (sprite guard)", Program.Do("info guard"));
        Assert.StartsWith("can't", Program.Do("info nobody"));
    }

    [Fact]
    public void Fight_is_won_only_below_the_players_hp()
    {
        Assert.Contains("hp 1000 atk 10 def 10 exp 0 coin 0", Program.Do("fight guard"));
        Assert.Contains("hp 950 atk 10 def 10 exp 1 coin 1", Program.Do("fight slime"));
        // With hp 380 the bat fight must change nothing, so a win needs damage below hp.
        Save.hp = 380;
        Program.Do("fight bat");
        Assert.Equal(380, Save.hp);
    }

    [Fact]
    public void Used_up_enemies_of_this_layer_stay_gone_on_entering_again()
    {
        Program.Do("fight slime");
        // An entry for another layer must not hide anything on this one.
        Save.disappeared.Add(new ItemNPC(2, new Vector2(1, 0)));
        string screen = Program.Do("floor");
        Assert.DoesNotContain("slime", screen);
        Assert.Contains("bat", screen);
    }

    [Fact]
    public void Monster_data_is_copied_on_first_run_then_the_copy_is_read_and_saved()
    {
        Assert.True(File.Exists("Monster.json"));
        Monster slime = MonsterList.ReadPersistent()[0];
        slime.hp = 1;
        MonsterList.SaveToPersistent([slime]);
        Assert.Equal(1, Assert.Single(MonsterList.ReadPersistent()).hp);
        // Read still gives three monsters, apart from the one-entry copy.
        Assert.Equal(3, MonsterList.Read().Count);
    }

    [Fact]
    public void Screenshots_count_on_across_runs_and_P_O_pause_and_go_on()
    {
        Program.Do("key A");
        // Building again stands for a new run: the screenshot count must carry on from the first.
        Program.Build();
        Program.Do("key A");
        Assert.True(File.Exists("截图1.png") && !File.Exists("截图2.png"));
        Program.Do("key P");
        Program.Do("talk Intro");
        // While paused, only the first character is shown after a second; after O, the same wait
        // finishes the sentence.
        Assert.EndsWith("dialog: 勇", Program.Do("wait 1"));
        Program.Do("key O");
        Assert.EndsWith(FirstSentence, Program.Do("wait 1"));
    }

    [Fact]
    public void Ad_is_shown_once_an_interval()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Do("ad");
        Program.Do("ad");
        // The second ad falls inside the interval; after 46 seconds the third is shown, so the
        // output splits into three parts for two shows.
        Program.Do("wait 46");
        Program.Do("ad");
        Assert.Equal(3, output.ToString().Split("interstitial shown").Length);
    }
}
