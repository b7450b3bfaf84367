/*
 * Forwards shape-point generation and removal to each ShapeLineCrater under this object, in the
 * editor as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HintCreater : MonoBehaviour {

	// Use this for initialization
    private ShapeLineCrater[] creaters;

	/// <summary>
	/// Gathers the creators once, including any on this object itself; both public methods need
	/// Start to have run first.
	/// </summary>
	void Start () {
        creaters = transform.GetComponentsInChildren<ShapeLineCrater>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GenerateShapePoint()
    {
        for (int i = 0; i < creaters.Length; ++i)
        {
            creaters[i].GenerateShapePoint();
        }
    }

    public void DestroyShapePoint()
    {
        for (int i = 0; i < creaters.Length; ++i)
        {
            creaters[i].DestroyShapePoint();
            
        }
    }
}
