/*
 * Runs in edit mode too and forwards each call to every ShapeLineCrater under this object,
 * generating points and stars on each or destroying both. The list is gathered in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TrackCreater : MonoBehaviour {
    private ShapeLineCrater[] creaters;
    void Start () {
        creaters = transform.GetComponentsInChildren<ShapeLineCrater>();
	}

    public void GenerateShapePoint()
    {
        for (int i = 0; i < creaters.Length; i++)
        {
            creaters[i].GenerateShapePoint();
            creaters[i].GenerateShapeStar();
        }
    }

    public void DestroyShapePoint()
    {
        for (int i = 0; i < creaters.Length; i++)
        {
            creaters[i].DestroyShapePoint();
            creaters[i].DestroyStarPoint();
        }
    }
}
