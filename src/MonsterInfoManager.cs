/*
 * Shows one enemy's details on request. The panel is made visible, its image is set, and one text
 * line is filled from the arguments. Awake sets Instance, so callers need no reference. A damage
 * of int.MaxValue prints as ??? instead of the number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterInfoManager : MonoBehaviour
{
    public static MonsterInfoManager Instance;
    public GameObject panel;
    public Image monsterImage;
    public Text infoText;

    void Awake()
    {
        Instance = this;
    }

    // 打开怪物信息面板
    public void ShowInfo(Sprite sprite, string enemyName, int hp, int atk, int def, float add, int damage, int coin, int exp)
    {
        panel.SetActive(true);
        monsterImage.sprite = sprite;
        infoText.text = $"{enemyName} hp {hp} atk {atk} def {def} add {add} damage {(damage == int.MaxValue ? "???" : damage)} coin {coin} exp {exp}";
    }
}
