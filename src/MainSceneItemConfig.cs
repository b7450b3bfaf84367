/*
 * Holds one scroll item's configuration on a scene object.
 */
using UnityEngine;

public class MainSceneItemConfig : MonoBehaviour
{
    public GroupDynamicSelectScroll.ItemConfig itemConfig;

    void Start()
    {

    }
}
