/*
 * Lets the player paint on a texture that is created at runtime and shown by this object's Image,
 * while one touch is held over a collider tagged "drawword". Start sizes the canvas and records
 * the screen positions of the child markers LD and RU, so that CoordinateTransform can map pointer
 * positions to canvas pixels. LateUpdate stamps either the DrawPic brush or a loaded texture along
 * the pointer path, filling gaps between frames. Update moves a particle effect to follow the
 * pointer. The public setters pass colour and shape to DrawPic, and also pick the stamp texture
 * and turn spray timing on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DrawWordController : MonoBehaviour
{
    Texture2D drawcanvas;
    DrawPic drawPic;

    private Vector2 ImageLeftDown = Vector2.zero;            //世界坐标系下的左下坐标

    private Vector2 ImageRightUp = Vector2.zero;              //世界坐标系下的右上坐标

    CoordinateTransform coordinate = new CoordinateTransform();//坐标转换工具

    private int brushSize = 5;      //画笔大小
    bool isDrawTex;
    Texture2D drawTex;
    string Texpath = "Texture/4_texture/";
    /// <summary>
    /// Vector2.zero means there is no previous point, so the next point is stamped alone instead of
    /// being joined to the last one.
    /// </summary>
    Vector2 lastPos = Vector2.zero;
    bool isspray;//喷漆状态
    float spraytimer;
    Texture2D ColorTex;
    Vector3 partPos;
    float firstColorAlpha;
    void Start()
    {
        // The canvas size is the RectTransform's sizeDelta, cut down to whole pixels.
        drawPic = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255), 5);
        Vector2 size = transform.GetComponent<RectTransform>().sizeDelta;
        drawcanvas = new Texture2D((int)size.x, (int)size.y);
        drawPic.ClearPic(drawcanvas);
        transform.GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));
        // These screen corners are captured only once, so the pixel mapping assumes that neither
        // the image nor the camera moves afterwards.
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("LD").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("RU").transform.position);
        ColorTex = transform.parent.GetComponent<Image>().mainTexture as Texture2D;
    }

    void LateUpdate()
    {
        if (Input.touchCount == 1)
        {
            // On press, lastPos is seeded so that the first drag frame can interpolate. The
            // DrawPic colliders under targetPic, and under letter_targetPic when it exists, stay
            // disabled until release.
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit2D hit;
                hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    if (hit.collider.gameObject.tag == "drawword")
                    {
                        lastPos = coordinate.TransformScreenToPixelPos(Input.mousePosition, ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));
                        firstColorAlpha = ColorTex.GetPixel((int)lastPos.x, (int)lastPos.y).a;
                        transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        if (transform.parent.parent.transform.Find("letter_targetPic") != null)
                        {
                            transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        }
                    }
                    else
                    {
                        // A press off the canvas clears lastPos, so no line is drawn from an old
                        // point.
                        lastPos = Vector2.zero;
                    }
                }
            }
            // In spray mode a frame returns early until 0.02 s have built up, so at most one stamp
            // lands per interval. Clearing lastPos keeps each spray stamp separate instead of
            // joined. A release skips the wait so the release handling still runs.
            if (isspray)
            {
                if (spraytimer < 0.02f && !Input.GetMouseButtonUp(0))
                {
                    spraytimer += Time.deltaTime;
                    return;
                }
                else
                {
                    spraytimer = 0;
                    lastPos = Vector2.zero;
                }
            }
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit;
                hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    if (hit.collider.gameObject.tag == "drawword")
                    {
                        Vector2 pointerPos = coordinate.TransformScreenToPixelPos(Input.mousePosition, ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));
                        // For jumps over 5 px, a stamp is placed every 3 px from the previous
                        // point. For example, from (10,10) to (22,10) the distance is 12, so i
                        // runs 0..3 and the stamps fall at x = 10, 13, 16, 19, and lastPos ends at
                        // 19.
                        if (Vector2.Distance(lastPos, pointerPos) > 5 && lastPos != Vector2.zero)
                        {
                            Vector2 startPos = lastPos;
                            for (int i = 0; i < Vector2.Distance(startPos, pointerPos) / 3; i++)
                            {
                                lastPos = Vector2.Lerp(startPos, pointerPos, i * 3 / Vector2.Distance(startPos, pointerPos));
                                if (!isDrawTex)
                                {
                                    drawPic.DrawWord(lastPos, drawcanvas);
                                }
                                else
                                {
                                    drawPic.DrawWordTex(lastPos, drawcanvas, drawTex);
                                }
                            }
                            // The canvas is uploaded once after all the stamps rather than once
                            // per stamp.
                            drawcanvas.Apply();
                        }
                        else
                        {
                            if (!isDrawTex)
                            {
                                drawPic.DrawWord(pointerPos, drawcanvas);
                            }
                            else
                            {
                                drawPic.DrawWordTex(pointerPos, drawcanvas, drawTex);
                            }
                            lastPos = pointerPos;
                            drawcanvas.Apply();
                        }
                        // The tool sound is requested on every frame that the pointer is over the
                        // canvas.
                        AudioManager.instance.PlayToolSound();
                    }
                    else
                    {
                        // Moving off the canvas clears lastPos, so coming back does not draw a
                        // line across the gap.
                        lastPos = Vector2.zero;
                    }
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                // On release the target colour is reset to opaque white and the colliders disabled
                // at press are turned back on.
                drawPic.SetTargetColor(new Color32(255, 255, 255, 255));
                lastPos = Vector2.zero;
                transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                if (transform.parent.parent.transform.Find("letter_targetPic") != null)
                {
                    transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                }
            }
        }
    }
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit;
                hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    if (hit.collider.gameObject.tag == "drawword")
                    {
                        // The particle object named "drawpartical" sits under the
                        // great-grandparent. It is placed at the pointer's world position, and
                        // then its anchored z is forced to -128 while x and y are kept.
                        transform.parent.parent.parent.transform.Find("drawpartical").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						partPos = transform.parent.parent.parent.transform.Find ("drawpartical").GetComponent<RectTransform> ().anchoredPosition;
						transform.parent.parent.parent.transform.Find ("drawpartical").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (partPos.x, partPos.y, -128);
                        if (!transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().isPlaying)
                        {
                            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Play();
                        }
                    }
                }
                else
                {
                    // Stopped when the ray hits nothing. A hit on a collider with a different tag
                    // leaves the particle as it is.
                    transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
            }
        }
    }
    public void SetBrushColor(Color32 color)
    {
        drawPic.SetBrushColor(color);
    }
    /// <summary>
    /// Fills every pixel with opaque white directly, without going through DrawPic.
    /// </summary>
    public void ClearDrawCanvas()
    {
        if (drawcanvas != null)
        {
            Color32[] pixels = new Color32[drawcanvas.width * drawcanvas.height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color32(255, 255, 255, 255);
            }
            drawcanvas.SetPixels32(pixels);
            drawcanvas.Apply();
        }
    }
    /// <summary>
    /// An empty name keeps the texture loaded before. A missing resource, or one that is not a
    /// Texture2D, makes drawTex null.
    /// </summary>
    public void DrawTexture(string texname, bool draw = false)
    {
        isDrawTex = draw;
        if (texname != string.Empty)
        {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }
    public void SetBrushShape(BrushShape shape)
    {
        drawPic.SetBrushShape(shape);
    }
    public void SetBrushSize(int brushsize)
    {
        brushSize = brushsize;
    }
    /// <summary>
    /// Resetting the timer makes a new spray mode start with a full wait before its first stamp.
    /// </summary>
    public void SetisSpray(bool spray)
    {
        spraytimer = 0;
        isspray = spray;
    }
}
