using UnityEngine;

public static class DeerCSUtils
{
    public delegate void GameObjetCallback(GameObject go);
}
