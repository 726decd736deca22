/*
 * Settles a fight with the XZFEnemy on the same object. The enemy's damage figure is refreshed
 * first, so the check and the hp loss use the current stats. On a win, that damage is taken from
 * the current save's hp, the enemy's exp and coin are added, and Disappear is called on the
 * object's XZFItem.
 */
using UnityEngine;

// 和怪物战斗
public class EventEnemy : EventBase
{
    public override void GoEvent()
    {
        XZFEnemy enemy = GetComponent<XZFEnemy>();
        enemy.UpdatePlayerDamage();
        // Nothing changes when the player can't win.
        if (enemy.PlayerCanBeat())
        {
            Save save = SaveManager.Instance.nowSave;
            save.hp -= enemy.nowPlayerDamage;
            save.exp += enemy.exp;
            save.coin += enemy.coin;
            GetComponent<XZFItem>().Disappear();
        }
    }
}
