/// <summary>
/// 水墨笔。
/// </summary>

using UnityEngine;
using System.Collections.Generic;

public class brush_shape : BrushShape{


    /// <summary>
    /// 返回该画笔形状的绘制点列表。
    /// </summary>
    public List<Vector2> GetBrushShapePoints()
    {
        // Filled with one point per pixel whose alpha is not exactly zero, so faintly translucent
        // pixels still count.
        List<Vector2> brushShapePoints = new List<Vector2>();


        // 获取笔刷所用纹理
        Texture2D brushTex = Resources.Load("Texture/6_pen/brush") as Texture2D;

        // Columns are scanned outer and rows inner, so points are ordered by x, then y; a 4x4
        // texture opaque only at (1,2) gives the single point (1,2).
        for (int i = 0; i < brushTex.width; i++)
        {
            for (int j = 0; j < brushTex.height; j++)
            {
                // 记录不透明度不等于0的像素点
                if (brushTex.GetPixel(i, j).a != 0)
                {
                    brushShapePoints.Add(new Vector2(i,j));
                }
            }
        }

        return brushShapePoints;
    }

}
