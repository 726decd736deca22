/*
 * Redraws the player HUD from SaveManager's current save, then has each active enemy recompute its
 * damage figure. SaveManager.Instance and its nowSave must be set before this runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Text playerInfoText;

    void Awake()
    {
        Instance = this;
    }

    // 更新玩家属性和每只怪物的伤害
    public void UpdatePlayerInfo()
    {
        Save save = SaveManager.Instance.nowSave;
        playerInfoText.text = $"layer {save.layer} hp {save.hp} atk {save.atk} def {save.def} exp {save.exp} coin {save.coin}";
        foreach (XZFEnemy enemy in FindObjectsOfType<XZFEnemy>())
        {
            enemy.UpdatePlayerDamage();
        }
    }
}
