/*
 * Holds a brush as a list of point offsets plus a color, and stamps it into a Texture2D with
 * SetPixel, leaving Apply to the caller. Each stamp writes pixel (pos + offset - 32) for every
 * offset; for example, position (100,100) with offset (40,32) writes pixel (108,100). Draw and
 * DrawTex are masked by a reference texture and the target color set through SetTargetColor.
 * DrawWord and DrawWordTex write every brush pixel without a mask.
 */
using UnityEngine;
using System.Collections.Generic;


public class DrawPic {  
    //画刷形状
    private BrushShape brush;
    //画的颜色
    private Color32 color;
    //画笔大小
    private int brushSize;

    //获取目标颜色
    private Color32 targetColor;
    /// <summary>
    /// Scratch value reused for each reference-texture read.
    /// </summary>
    private Color32 tempColor;

    /// <summary>
    /// Offsets cached from GetBrushShapePoints at construction and again on each SetBrushShape
    /// call.
    /// </summary>
    private List<Vector2> BrushPoints = new List<Vector2>();

    public DrawPic(BrushShape shape, Color32 color, int size)
    {
        brush = shape;
        this.color = color;
        this.brushSize = size;
        BrushPoints = shape.GetBrushShapePoints();
    }

    public void SetBrushShape(BrushShape shape)
    {
        brush = shape;
        BrushPoints = shape.GetBrushShapePoints();
    }

    public void SetBrushColor(Color32 color)
    {
        this.color = color;
    }

    public void SetBrushSize(int brushsize)
    {
        this.brushSize = brushsize;
    }

    public void SetTargetColor(Color32 color)
    {
        targetColor = color;
    }

    //绘画函数
    public void Draw(Vector2 brushPos,Texture2D pic,Texture2D colorT)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            tempColor = colorT.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                (int)(brushPos.y + BrushPoints[i].y - 32));
            // Paints a pixel only where the reference color exactly matches targetColor, or is
            // fully transparent black (0,0,0,0).
            if (tempColor.Equals(targetColor) || tempColor.Equals(new Color32(0, 0, 0, 0)))
                {
                pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                        (int)(brushPos.y + BrushPoints[i].y - 32), color);
                }
        }
    }

    //画字母
    public void DrawWord(Vector2 brushPos, Texture2D pic)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                    (int)(brushPos.y + BrushPoints[i].y - 32), color);
        }
    }

    //画字母图片
    public void DrawWordTex(Vector2 brushPos, Texture2D pic, Texture2D tex)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                    (int)(brushPos.y + BrushPoints[i].y - 32), tex.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                    (int)(brushPos.y + BrushPoints[i].y - 32)));
        }
    }

    //画图片
    public void DrawTex(Vector2 brushPos, Texture2D pic, Texture2D tex, Texture2D colorT)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            tempColor = colorT.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                 (int)(brushPos.y + BrushPoints[i].y - 32));
            // Same mask as Draw, but the painted value comes from tex at the same canvas position.
            if (tempColor.Equals(targetColor) || tempColor.Equals(new Color32(0, 0, 0, 0)))
                {
                pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                        (int)(brushPos.y + BrushPoints[i].y - 32), tex.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32),
                        (int)(brushPos.y + BrushPoints[i].y - 32)));
            }
        }
    }
   
    //清除画布
    public void ClearPic(Texture2D pic)
    {
        // Fills the whole texture with opaque white, then uploads it with Apply.
        Color32[] pixels = new Color32[pic.width * pic.height];
        for (int i = 0; i < pixels.Length; i++)
        {        
            pixels[i] = new Color32(255, 255, 255, 255);
        }
        pic.SetPixels32(pixels);
        //应用
        pic.Apply();
    }
}
