/*
 * Tracks used-up map objects by floor and position. At Start, the object destroys itself if the
 * save already lists it. Disappear records it, destroys it and refreshes the player UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class XZFItem : MonoBehaviour
{
    private int layer;
    private Vector2 position;

    void Start()
    {
        //层数
        layer = SaveManager.Instance.nowSave.layer;
        //XZFEnemy需要写自己的位置（我直接获取transform，只要挂组件，就换个类型也可以）
        position = transform.position;

        //XZF新增：进游戏就删掉已经用过的东西
        if (SaveManager.Instance.nowSave.disappeared.Find(x => x.layer == layer && x.position == position) != null)
        {
            // Disappear relies on layer and position captured above, so it must run after Start.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 道具消失
    /// </summary>
    public void Disappear()
    {
        //一种专门存楼层和位置的类
        ItemNPC itemNPC = new ItemNPC(layer, position);
        SaveManager.Instance.nowSave.disappeared.Add(itemNPC);

        Destroy(gameObject);

        UIManager.Instance.UpdatePlayerInfo();
    }

}
