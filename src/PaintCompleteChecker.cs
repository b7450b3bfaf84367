using UnityEngine;

/// <summary>
/// 涂色完成检查：同一物体上 LineChecker 的轨迹点到达 endProcess 的比例时，结束书写并发出 onPaintEnd。
/// </summary>
public class PaintCompleteChecker : MonoBehaviour
{
    void Update()
    {
        LineChecker lineChecker = GetComponent<LineChecker>();
        if (lineChecker.tracePoints.Count == 0 || lineChecker.drawPoints.Count < lineChecker.tracePoints.Count * PaintCheckerFromTexture.endProcess)
        {
            return;
        }
        PaintCheckerFromTexture checker = GetComponent<PaintCheckerFromTexture>();
        checker.EndWrite();
        if (checker.onPaintEnd != null)
        {
            checker.onPaintEnd(checker);
        }
    }
}
