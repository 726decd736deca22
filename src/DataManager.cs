/*
 * Exposes the most recently awakened instance through a static field for global access.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager Instance;
    private void Awake()
    {
        Instance = this;
    }
}
