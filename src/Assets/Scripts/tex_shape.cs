// 橡皮擦

using UnityEngine;
using System.Collections.Generic;

public class tex_shape : BrushShape {

    public tex_shape() { }


    /// <summary>
    /// 该笔刷形状的绘制点列表。
    /// </summary>
    public List<Vector2> GetBrushShapePoints() {
        List<Vector2> brushShapePoints = new List<Vector2>();


        // 添加绘制点到绘制点列表
        for (int i = 0; i < 100; i++)
        {
            // With j inner, points run (0,0), (0,1)…(0,99), (1,0)…, giving a solid 100x100 square
            // of 10,000 points from (0,0) to (99,99).
            for(int j = 0; j < 100; j++)
            {
                brushShapePoints.Add(new Vector2(i, j));
            }
        }

        return brushShapePoints;
    }
}
