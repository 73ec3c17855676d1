/*
 * Turns single-finger drags into paint on a white Texture2D that is shown as this object's Image
 * sprite. DrawController paints a picture and DrawLetterController paints a letter. Start builds
 * the canvas and captures the screen positions of the LD and RU children, which
 * CoordinateTransform uses to map each touch to canvas pixels. Each frame, Update moves and
 * toggles a shared particle effect. LateUpdate then records the press point, stamps the brush
 * along the drag through DrawPic and uploads the result with Apply. Lines are filled by stamping
 * every 3 pixels between samples, while spray mode spaces stamps by at least 0.02 seconds of
 * accumulated frame time.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Paints inside the picture image (tag drawimage). Each stamp is limited to pixels whose color in
/// the parent's reference texture matches the color under the press point, or is fully transparent.
/// </summary>
public class DrawController : MonoBehaviour {
    //绘制的画布
    private Texture2D drawcanvas;
    /// <summary>
    /// Screen-space corners of the drawable area, taken from the LD and RU children in Start and
    /// passed with the canvas size to TransformScreenToPixelPos.
    /// </summary>
    private Vector2 ImageLeftDown = Vector2.zero;
    private Vector2 ImageRightUp = Vector2.zero;
    private CoordinateTransform coordinate = new CoordinateTransform();
    private int brushSize = 5;

    //上一个点的坐标
    private Vector2 lastPos = Vector2.zero;
    private DrawPic drawPic;
    /// <summary>
    /// When true, strokes copy pixels from drawTex, which DrawTexture loads, instead of filling
    /// with the brush color.
    /// </summary>
    private bool isDrawTex = false;
    private Texture2D drawTex;
    private string Texpath = "Texture/4_texture/";
    /// <summary>
    /// Spray state: LateUpdate adds Time.deltaTime to spraytimer and resets it once the timer
    /// reaches 0.02 seconds or the finger lifts.
    /// </summary>
    private bool isspray = false;
    private float spraytimer = 0;
    /// <summary>
    /// Reference texture from the parent Image. The same pixel positions index both it and the
    /// canvas, so its colors decide where Draw and DrawTex may paint.
    /// </summary>
    private Texture2D ColorTex;
    private Vector3 partPos = Vector3.zero;
    /// <summary>
    /// Alpha of ColorTex under the press point. Update shows the particle effect only while this is
    /// non-zero, so a stroke started on a transparent area shows no particles.
    /// </summary>
    private float firstColorAlpha = 0;

    // Use this for initialization
    void Start()
    {
        // The starting brush color is (232, 39, 86) with size 5. The canvas size is the
        // RectTransform's sizeDelta truncated to whole pixels, so 512.7 by 300 becomes 512 by 300.
        drawPic = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255),5);
        drawcanvas = new Texture2D((int)this.transform.GetComponent<RectTransform>().sizeDelta.x, (int)this.transform.GetComponent<RectTransform>().sizeDelta.y);
        drawPic.ClearPic(drawcanvas);
        // The sprite spans the whole texture with a centred pivot, so later SetPixel calls
        // followed by Apply appear on screen without rebuilding the sprite.
        transform.GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));
        // The corners are captured once here and are not refreshed if the image moves afterwards.
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("LD").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("RU").transform.position);
        // The cast yields null when the parent's texture is not a Texture2D.
        ColorTex = transform.parent.GetComponent<Image>().mainTexture as Texture2D;
    }
    private void LateUpdate()
    {
        // Mouse-button queries are read only while exactly one touch is down, so a second finger
        // or a plain mouse with no touches draws nothing.
        if (Input.touchCount == 1)
        {
            //绘制
            if (Input.GetMouseButtonDown(0))
            {
                // A zero-direction 2D raycast returns the collider under the touch point, if there
                // is one.
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);                               
                if (hit2D.collider != null)
                {
                    if (hit2D.collider.gameObject.tag == "drawimage")
                    {
                        // Seeds the stroke: the press point becomes lastPos, and the reference
                        // color under it becomes the target, so Draw only recolors pixels of that
                        // color, plus transparent ones.
                        lastPos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        drawPic.SetTargetColor(ColorTex.GetPixel((int)lastPos.x, (int)lastPos.y));
                        firstColorAlpha = ColorTex.GetPixel((int)lastPos.x, (int)lastPos.y).a;
                        // The word picture's collider, and the letter picture's collider when that
                        // object exists, are switched off so raycasts during the stroke do not
                        // return them. The release branch turns them back on.
                        transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        if (transform.parent.parent.transform.Find("letter_targetPic")!=null)
                        transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                    }
                    else
                    {
                        // Zero marks that there is no previous point, so the next move stamps once
                        // instead of interpolating from a stale position.
                        lastPos = Vector2.zero;
                    }
                }
            }

            //喷枪
            if(isspray)
            {
                // While the timer is under 0.02 seconds and the finger is still down, the rest of
                // LateUpdate is skipped. Once the timer passes, clearing lastPos makes the next
                // stamp a lone dab rather than a line from the previous one. A release frame
                // always passes through, so the release cleanup below still runs.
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

            //线绘制
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null )
                {
                    if (hit2D.collider.gameObject.tag == "drawimage")
                    {
                        Vector2 currpos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        //点与点之间的间隔
                        if (Vector2.Distance(lastPos, currpos) > 5 && lastPos != Vector2.zero)
                        {
                            // Gaps over 5 pixels are filled with a stamp every 3 pixels. From
                            // (10,10) to (22,10) the distance is 12, so i runs 0 to 3 and t =
                            // i*3/12 places stamps at x 10, 13, 16 and 19. lastPos ends on the
                            // last stamp, not on currpos.
                            Vector2 startPos = lastPos;
                            for (int i = 0; i < Vector2.Distance(startPos, currpos) / 3; i++)
                            {
                                lastPos = Vector2.Lerp(startPos, currpos, i * 3 / Vector2.Distance(startPos, currpos));
                                if (!isDrawTex)
                                {
                                    drawPic.Draw(lastPos, drawcanvas, ColorTex);
                                }
                                else
                                {
                                    drawPic.DrawTex(lastPos, drawcanvas, drawTex, ColorTex);
                                }
                            }
                            // A single Apply per frame uploads all stamps at once, because
                            // SetPixel changes stay invisible until Apply is called.
                            drawcanvas.Apply();
                        }
                        else
                        {
                            // Short moves, and the first move of a stroke, stamp only at the
                            // current point.
                            if (!isDrawTex)
                            {
                                drawPic.Draw(currpos, drawcanvas, ColorTex);
                            }
                            else
                            {
                                drawPic.DrawTex(currpos, drawcanvas, drawTex, ColorTex);
                            }
                            lastPos = currpos;
                            drawcanvas.Apply();
                        }

                        //声音      
                        AudioManager.instance.PlayToolSound();

                    }
                    else
                    {
                        // Leaving the drawimage collider breaks the line, so re-entering starts a
                        // new segment instead of joining across the gap.
                        lastPos = Vector2.zero;

                    }

                }
            }

            //松手
            if (Input.GetMouseButtonUp(0))
            {
                // Release resets the target to opaque white and clears lastPos; the next press
                // takes a new target from ColorTex.
                drawPic.SetTargetColor(new Color32(255, 255, 255, 255));
                lastPos = Vector2.zero;
                transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                if (transform.parent.parent.transform.Find("letter_targetPic") != null)
                transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Unity runs this before LateUpdate in the same frame, so on the press frame firstColorAlpha
    /// still holds the previous stroke's value.
    /// </summary>
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {
                    // Any collider under the finger disables the tool list's ScrollRect so a drag
                    // paints instead of scrolling; release re-enables it.
                    transform.parent.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().enabled = false;
                    Vector2 currpos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                    if (hit2D.collider.gameObject.tag == "drawimage")
                    {
                        if (firstColorAlpha != 0)
                        {
                            // Moves the particle object to the touch's world point, then forces
                            // its anchored z to -128 while keeping the anchored x and y.
                            transform.parent.parent.parent.transform.Find("drawpartical").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            partPos = transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition;
                            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(partPos.x, partPos.y, -128);
                            if (!transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().isPlaying)
                            {
                                transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Play();
                            }
                        }
                        else
                        {
                            // A stroke that began on a transparent reference pixel keeps the
                            // effect stopped.
                            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                        }
                    }

                }
            }
            // Release stops the effect and restores scrolling even if the finger was last over no
            // collider.
            if (Input.GetMouseButtonUp(0))
            {
                //particle play false
               transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                transform.parent.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().enabled = true;
            }
        }
    }
    //设置画笔颜色
    public void SetBrushColor(Color32 color)
    {
        // Only later stamps use the new color; pixels already painted keep theirs.
        drawPic.SetBrushColor(color);
    }

    //清除画布
    public void ClearDrawCanvas()
    {
        // Repaints every pixel opaque white and uploads the result. Does nothing if Start has not
        // yet created the canvas.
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

    //绘制贴图
    public void DrawTexture(string texname,bool draw = false)
    {
        // The mode switches even when texname is empty, and in that case the previously loaded
        // drawTex is kept. Resources.Load returns null for a missing asset, and the cast gives
        // null for an asset that is not a texture.
        isDrawTex = draw;
        if (texname != string.Empty)
        {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }

    //设置画笔样子
    public void SetBrushShape(BrushShape shape)
    {
        // Replaces the set of stamp offsets that DrawPic uses.
        drawPic.SetBrushShape(shape);
    }

    //设置画笔大小
    public void SetBrushSize(int brushsize)
    {
        brushSize = brushsize;
    }

    public void SetisSpray(bool spray)
    {
        // Zeroing the timer makes the first dab after enabling spray wait the full 0.02 seconds.
        spraytimer = 0;
        isspray = spray;
    }
}

//字母控制
public class DrawLetterController : MonoBehaviour
{
    //绘制的画布
    private Texture2D drawcanvas;
    private Vector2 ImageLeftDown = Vector2.zero;
    private Vector2 ImageRightUp = Vector2.zero;
    private CoordinateTransform coordinate = new CoordinateTransform();
    private int brushSize = 5;

    //上一个点的坐标
    private Vector2 lastPos = Vector2.zero;
    private DrawPic drawPic;
    private bool isDrawTex = false;
    private Texture2D drawTex;
    private string Texpath = "Texture/4_texture/";
    private bool isspray = false;
    private float spraytimer = 0;
    /// <summary>
    /// In this class ColorTex is read only to obtain firstColorAlpha, because letter strokes are
    /// not color-masked.
    /// </summary>
    private Texture2D ColorTex;
    private Vector3 partPos;
    private float firstColorAlpha = 0;

    // Use this for initialization
    void Start()
    {
        drawPic = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255), 5);
        drawcanvas = new Texture2D((int)this.transform.GetComponent<RectTransform>().sizeDelta.x, (int)this.transform.GetComponent<RectTransform>().sizeDelta.y);
        drawPic.ClearPic(drawcanvas);
        transform.GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("LD").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("RU").transform.position);
        ColorTex = transform.parent.GetComponent<Image>().mainTexture as Texture2D;
    }
    private void LateUpdate()
    {
        if (Input.touchCount == 1)
        {
            //绘制字母
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null )
                {
                    // The drawletter tag selects the letter image. No target color is taken here
                    // because DrawWord paints every brush pixel.
                    if (hit2D.collider.gameObject.tag == "drawletter")
                    {
                        lastPos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        // Disables the word and picture colliders for the length of the stroke;
                        // release re-enables both.
                        transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        firstColorAlpha= ColorTex.GetPixel((int)lastPos.x, (int)lastPos.y).a;
                    }
                    else
                    {
                        lastPos = Vector2.zero;
                    }
                }
            }

            //喷枪
            if (isspray)
            {
                // Same spray throttle as the picture controller: stamps wait for 0.02 seconds of
                // frame time, and each one starts fresh from a zero lastPos.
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

            //线绘制字母
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {

                    if (hit2D.collider.gameObject.tag == "drawletter")
                    {
                        Vector2 currpos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        //点与点之间的间隔
                        if (Vector2.Distance(lastPos, currpos) > 5 && lastPos != Vector2.zero)
                        {
                            // Fills gaps over 5 pixels with a stamp every 3 pixels. A 7-pixel move
                            // gives i from 0 to 2 and t values of 0, 3/7 and 6/7.
                            Vector2 startPos = lastPos;
                            for (int i = 0; i < Vector2.Distance(startPos, currpos) / 3; i++)
                            {
                                lastPos = Vector2.Lerp(startPos, currpos, i * 3 / Vector2.Distance(startPos, currpos));
                                if (!isDrawTex)
                                {
                                    drawPic.DrawWord(lastPos, drawcanvas);
                                }
                                else
                                {
                                    // DrawWordTex copies the texture pixel at the same canvas
                                    // position, so the pattern stays fixed to the canvas rather
                                    // than moving with the stroke.
                                    drawPic.DrawWordTex(lastPos, drawcanvas, drawTex);
                                }                             
                            }
                            drawcanvas.Apply();
                        }

                        else
                        {
                            if (!isDrawTex)
                            {
                                drawPic.DrawWord(currpos, drawcanvas);
                            }
                            else
                            {
                                drawPic.DrawWordTex(currpos, drawcanvas, drawTex);
                            }                         
                            lastPos = currpos;
                            drawcanvas.Apply();
                        }

                        //声音      
                        AudioManager.instance.PlayToolSound();

                    }
                    else
                    {
                        // Leaving the letter collider breaks the line, so the next hit starts a
                        // new segment.
                        lastPos = Vector2.zero;
                    }
                }
            }

            //松手
            if (Input.GetMouseButtonUp(0))
            {
                // Resets the target color and lastPos, and re-enables the two colliders disabled
                // on press.
                drawPic.SetTargetColor(new Color32(255, 255, 255, 255));
                lastPos = Vector2.zero;
                transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Moves the particle effect under the finger whenever it is over the letter, with no alpha
    /// check. The effect stops when the raycast hits nothing and is left as it is over other
    /// colliders.
    /// </summary>
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {
                    if (hit2D.collider.gameObject.tag == "drawletter")
                    {
                        transform.parent.parent.parent.transform.Find("drawpartical").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        partPos = transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition;
                        transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(partPos.x, partPos.y, -128);
                        if (!transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().isPlaying)
                        {
                            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Play();

                        }
                    }
                }
                else
                {
                    transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                //particle play false
                transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
            }
        }
    }
    //设置画笔颜色
    public void SetBrushColor(Color32 color)
    {
        drawPic.SetBrushColor(color);
    }

    //清除画布
    public void ClearDrawCanvas()
    {
        // Same opaque-white reset as DrawPic.ClearPic, built directly here.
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

    //绘制贴图
    public void DrawTexture(string texname, bool draw = false)
    {
        // An empty texname only switches the mode and keeps the current drawTex.
        isDrawTex = draw;
        if (texname != string.Empty)
        {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }

    //设置画笔样子
    public void SetBrushShape(BrushShape shape)
    {
        drawPic.SetBrushShape(shape);
    }

    //设置画笔大小
    public void SetBrushSize(int brushsize)
    {
        brushSize = brushsize;
    }

    /// <summary>
    /// Zeroing the timer makes the first spray dab wait a full interval.
    /// </summary>
    public void SetisSpray(bool spray)
    {
        spraytimer = 0;
        isspray = spray;
    }
}
