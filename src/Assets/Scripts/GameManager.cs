/*
 * Keeps its object across scene loads and exposes the most recently awoken one as instance.
 */
using UnityEngine;

/// <summary>
/// 跨场景保留的游戏对象，挂着GameData和GameSetting
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
