/*
 * Works out how much HP the player loses fighting this enemy, using the player's current atk, def
 * and hp from the save. Start caches the child Text and runs the calculation once.
 * UpdatePlayerDamage stores the result in nowPlayerDamage, which ShowMonsterInfo passes to the
 * info panel and PlayerCanBeat compares against the player's hp.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(EventEnemy))]
[RequireComponent(typeof(XZFItem))]
[RequireComponent(typeof(BoxCollider2D))]
//XZF新增
public class XZFEnemy : MonoBehaviour
{
    private string id;
    public string enemyName;
    public int hp;
    public int atk;
    public int def;
    public int exp;
    public int coin;

    [Header("下面的属性二改一或不改")]
    public int addDamage;
    public float addDamagePercent;

    //XZF添加：玩家打这只怪要掉的血
    public int nowPlayerDamage;
    private Text damageText;

    private void Start()
    {
        damageText = GetComponentInChildren<Text>();
        UpdatePlayerDamage();
    }

    /// <summary>
    /// 显示怪物信息
    /// </summary>
    public void ShowMonsterInfo()
    {
        // If both extras are set, the percent value wins and is what the info panel shows.
        float add = 0;
        if (addDamage != 0)
        {
            add = addDamage;
        }

        if (addDamagePercent != 0)
        {
            add = addDamagePercent;
        }

        MonsterInfoManager.Instance.ShowInfo(GetComponentInChildren<SpriteRenderer>().sprite, enemyName, hp, atk, def, add, nowPlayerDamage, coin, exp);
    }

    public int UpdatePlayerDamage()
    {
        if (damageText != null)
        {
            damageText.text = "";
        }
        //传入玩家的atk、def、hp
        int atk = SaveManager.Instance.nowSave.atk;
        int def = SaveManager.Instance.nowSave.def;
        int hp = SaveManager.Instance.nowSave.hp;

        int damageToBeAdded = 0;
        if (addDamagePercent != 0)
        {
            damageToBeAdded = Mathf.FloorToInt(addDamagePercent * hp);
        }

        //玩家打不动怪物，返回最大值
        if (atk - this.def <= 0)
        {
            // int.MaxValue marks an enemy the player cannot damage, so PlayerCanBeat returns false
            // for it.
            nowPlayerDamage = int.MaxValue;
            //做字体颜色变化
            if (damageText != null)
            {
                damageText.color = Color.red;
                if (SaveManager.Instance.nowSave.圣光微)
                {
                    damageText.text = "???";
                }
            }

            if (nowPlayerDamage < 0)
            {
                nowPlayerDamage = 0;
            }
            return nowPlayerDamage;
        }
        //计算打完怪物需要的回合数
        int round = this.hp / (atk - this.def);
        if (this.hp % (atk - this.def) == 0)
        {
            round--;
        }
        //计算怪物打玩家的掉血数
        nowPlayerDamage = damageToBeAdded + round * (this.atk - def);

        // Clamping happens before addDamage, so the flat extra still applies when the enemy's atk
        // is below the player's def.
        if (nowPlayerDamage < 0)
        {
            nowPlayerDamage = 0;
        }

        nowPlayerDamage += addDamage;
        //做字体颜色变化
        if (damageText != null)
        {
            damageText.color = Color.white;
            //显示战斗力的逻辑
            if (SaveManager.Instance.nowSave.圣光微)
            {
                damageText.text = $"{nowPlayerDamage}";
            }
        }
        return nowPlayerDamage;
    }

    public bool PlayerCanBeat()
    {
        int hp = SaveManager.Instance.nowSave.hp;

        if (nowPlayerDamage >= hp)
        {
            return false;
        }

        return true;
    }
}
