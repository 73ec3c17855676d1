/*
 * Converts points between a screen rectangle (given by its lower-left and upper-right corners), a
 * pixel grid of a given size, and world space, using linear interpolation on each axis. It also
 * picks random UI positions near the middle of the screen. The class keeps no state, so its
 * methods can be called in any order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class CoordinateTransform 
{
    /// <summary>
    /// 屏幕坐标转屏幕像素坐标
    /// </summary>
    /// <param name="ScreenPoint"></param>
    /// <param name="Screenleftdown"></param>
    /// <param name="Screenrightup"></param>
    /// <param name="ScreenSize"></param>
    /// <returns></returns>
    public Vector2 TransformScreenToPixelPos(Vector3 ScreenPoint,Vector3 Screenleftdown,Vector3 Screenrightup,Vector2 ScreenSize)
    {
        // Each axis maps linearly: the offset from the lower-left corner divided by the
        // rectangle's span gives a 0..1 fraction, which is scaled by the pixel size. Example: x =
        // 5 between corners 0 and 10 with width 800 gives 400. The corners must differ on each
        // axis, otherwise the float division gives infinity or NaN.
        Vector2 result = Vector2.zero;
        result.x = (ScreenPoint.x - Screenleftdown.x) / (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;
        result.y = (ScreenPoint.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;
        return result;
    }
    /// <summary>
    /// 生成UI坐标
    /// </summary>
    /// <param name="MainCanvas"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public Vector2 RandomGenerateUIPos(RectTransform MainCanvas,RectTransform parent)
    {
        // Random.Range with ints excludes its upper bound, so on a 1000-pixel-wide screen x falls
        // in 300..699, inside the central 40 percent.
        int x = UnityEngine.Random.Range((int)(UnityEngine.Screen.width * 0.3f), (int)(UnityEngine.Screen.width * 0.7f));
        int y = UnityEngine.Random.Range((int)(UnityEngine.Screen.height * 0.3f), (int)(UnityEngine.Screen.height * 0.7f));
        Vector2 screenPos = new Vector2(x, y);
        Vector2 localPos = Vector2.zero;
        // The random screen point is converted into parent's local space through the main camera,
        // so the result is relative to parent's pivot.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenPos, Camera.main, out localPos);
        return localPos;
    }
    /// <summary>
    /// 屏幕像素坐标转屏幕坐标
    /// </summary>
    /// <param name="PixelPos"></param>
    /// <param name="Screenleftdown"></param>
    /// <param name="Screenrightup"></param>
    /// <param name="ScreenSize"></param>
    /// <returns></returns>
    public Vector2 TransformPixelToScreenPos(Vector2 PixelPos, Vector3 Screenleftdown, Vector3 Screenrightup, Vector2 ScreenSize)
    {
        // Inverse of TransformScreenToPixelPos: 400 on an 800-wide grid with corners 0 and 10
        // gives 5.
        Vector2 result = Vector2.zero;
        result.x = PixelPos.x / ScreenSize.x * (Screenrightup.x - Screenleftdown.x) + Screenleftdown.x;
        result.y = PixelPos.y / ScreenSize.y * (Screenrightup.y - Screenleftdown.y) + Screenleftdown.y;
        return result;
    }
    /// <summary>
    /// 世界坐标转屏幕像素坐标
    /// </summary>
    /// <param name="worldPoint"></param>
    /// <param name="Screenleftdown"></param>
    /// <param name="Screenrightup"></param>
    /// <param name="ScreenSize"></param>
    /// <returns></returns>
    public Vector2 TransformWorldToPixelPos(Vector3 worldPoint, Vector2 Screenleftdown, Vector2 Screenrightup, Vector2 ScreenSize)
    {
        Vector2 result = Vector2.zero;
        // The main camera first projects the world point to screen pixels, then the same formula
        // as TransformScreenToPixelPos applies; converting to Vector2 drops the depth.
        Vector2 worldScreen = Camera.main.WorldToScreenPoint(worldPoint);
        result.x = (worldScreen.x - Screenleftdown.x) / (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;
        result.y = (worldScreen.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;
        return result;
    }
}
