/// <summary>
/// One entry of MonsterList.
/// </summary>
[System.Serializable]
public class Monster
{
    public string id;
    public string enemyName;
    public int hp;
    public int atk;
    public int def;
    public int exp;
    public int coin;
}
