/*
 * Holds the current save, reached through the Instance set in Awake, along with its data types.
 * The save has the player's stats, a layer, a flag, and a list of layer-and-position entries for
 * things that have disappeared. A new Save starts with that list empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;
    public Save nowSave;

    void Awake()
    {
        Instance = this;
    }
}

[System.Serializable]
public class Save
{
    public int hp;
    public int atk;
    public int def;
    public int exp;
    public int coin;
    public int layer;
    public bool 圣光微;
    public List<ItemNPC> disappeared = new List<ItemNPC>();
}

[System.Serializable]
public class ItemNPC
{
    public int layer;
    public Vector2 position;

    public ItemNPC(int layer, Vector2 position)
    {
        this.layer = layer;
        this.position = position;
    }
}
