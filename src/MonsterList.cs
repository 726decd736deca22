/*
 * Reads and writes Monster records as JSON through this wrapper, since JsonUtility needs an object
 * at the top level rather than a bare list. Read parses the bundled resource; ReadPersistent
 * prefers the file in the persistent data folder, seeding it from that resource when absent, and
 * SaveToPersistent overwrites that file.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

[System.Serializable]
public class MonsterList
{
    public List<Monster> list;

    public MonsterList(List<Monster> l)
    {
        list = l;
    }
    public static List<Monster> Read()
    {
        string jString = Resources.Load<TextAsset>("Json/Monster").text;

        return JsonUtility.FromJson<MonsterList>(jString).list;
    }
    public static List<Monster> ReadPersistent()
    {
        string path = Application.persistentDataPath + "/Monster.json";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path);
            string jString = sr.ReadToEnd();
            sr.Close();
            return JsonUtility.FromJson<MonsterList>(jString).list;
        }
        else //파일없으면 안드로이드 기본데이터베이스
        {
            // On first run, the bundled data is copied out so later loads and saves share one
            // file.
            string jString = Resources.Load<TextAsset>("Json/Monster").text;
            StreamWriter sw = new StreamWriter(path);
            sw.Write(jString);
            sw.Close();
            return JsonUtility.FromJson<MonsterList>(jString).list;
        }
    }
    public static void SaveToPersistent(List<Monster> l)
    {
        string jString = JsonUtility.ToJson(new MonsterList(l));
        StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/Monster.json");
        sw.Write(jString);
        sw.Close();
    }
}
