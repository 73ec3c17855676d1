/// <summary>
/// 画笔形状。
/// </summary>

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each point is an offset. DrawPic shifts it by -32 on both axes before plotting.
/// </summary>
public interface BrushShape {

    /// <summary>
    /// 返回该画笔形状的绘制点列表。
    /// </summary>
    List<Vector2> GetBrushShapePoints();

}
