/*
 * Holds a tap rectangle as two corner points; the constructor stores the corners as given, without
 * reordering them.
 */
using UnityEngine;

//タップ判定の矩形（startPoint左下からendPoint右上まで）
public class TouchPoint
{
    public Vector2 startPoint;
    public Vector2 endPoint;

    public TouchPoint(float startX, float startY, float endX, float endY)
    {
        startPoint = new Vector2(startX, startY);
        endPoint = new Vector2(endX, endY);
    }
}
