using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DrawController : MonoBehaviour {
    //绘制的画布
    private Texture2D drawcanvas;
    private Vector2 ImageLeftDown = Vector2.zero;
    private Vector2 ImageRightUp = Vector2.zero;
    private CoordinateTransform coordinate = new CoordinateTransform();
    private int brushSize = 5;

    //上一个点的坐标
    private Vector2 firstPos = Vector2.zero;
    private DrawPic drawcolor;
    private bool isDrawTex = false;
    private Texture2D drawTex;
    private string Texpath = "Texture/4_texture/";
    private bool isspray = false;
    private float spraytimer = 0;
    private Texture2D ColorTex;
    private Vector3 partPos = Vector3.zero;
    private float firstColorAlpha = 0;

    // Use this for initialization
    void Start()
    {
        drawcolor = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255),5);
        drawcanvas = new Texture2D((int)this.transform.GetComponent<RectTransform>().sizeDelta.x, (int)this.transform.GetComponent<RectTransform>().sizeDelta.y);
        drawcolor.ClearPic(drawcanvas);
        transform.GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("LD").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("RU").transform.position);
        ColorTex = transform.parent.GetComponent<Image>().mainTexture as Texture2D;
    }
    private void LateUpdate()
    {
        if (Input.touchCount == 1)
        {
            //绘制
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);                               
                if (hit2D.collider != null)
                {
                    if (hit2D.collider.gameObject.tag == "drawimage")
                    {
                        firstPos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        drawcolor.SetTargetColor(ColorTex.GetPixel((int)firstPos.x, (int)firstPos.y));
                        firstColorAlpha = ColorTex.GetPixel((int)firstPos.x, (int)firstPos.y).a;
                        transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        if (transform.parent.parent.transform.Find("letter_targetPic")!=null)
                        transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                    }
                    else
                    {
                        firstPos = Vector2.zero;
                    }
                }
            }

            //喷枪
            if(isspray)
            {
                if (spraytimer < 0.02f && !Input.GetMouseButtonUp(0))
                {
                    spraytimer += Time.deltaTime;
                    return;
                }
                else
                {
                    spraytimer = 0;
                    firstPos = Vector2.zero;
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
                        if (Vector2.Distance(firstPos, currpos) > 5 && firstPos != Vector2.zero)
                        {
                            Vector2 startPos = firstPos;
                            for (int i = 0; i < Vector2.Distance(startPos, currpos) / 3; i++)
                            {
                                firstPos = Vector2.Lerp(startPos, currpos, i * 3 / Vector2.Distance(startPos, currpos));
                                if (!isDrawTex)
                                {
                                    drawcolor.Draw(firstPos, drawcanvas, ColorTex);
                                }
                                else
                                {
                                    drawcolor.DrawTex(firstPos, drawcanvas, drawTex, ColorTex);
                                }
                            }
                            drawcanvas.Apply();
                        }
                        else
                        {
                            if (!isDrawTex)
                            {
                                drawcolor.Draw(currpos, drawcanvas, ColorTex);
                            }
                            else
                            {
                                drawcolor.DrawTex(currpos, drawcanvas, drawTex, ColorTex);
                            }
                            firstPos = currpos;
                            drawcanvas.Apply();
                        }

                        //声音      
                        AudioManager.instance.PlayToolSound();

                    }
                    else
                    {
                        firstPos = Vector2.zero;

                    }

                }
            }

            //松手
            if (Input.GetMouseButtonUp(0))
            {
                drawcolor.SetTargetColor(new Color32(255, 255, 255, 255));
                firstPos = Vector2.zero;
                transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                if (transform.parent.parent.transform.Find("letter_targetPic") != null)
                transform.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetMouseButton(0))
            {
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {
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
                            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                        }
                    }

                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                //particle play false
               transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
                transform.parent.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().enabled = true;
            }
        }
    }
    //设置画笔颜色
    public void SetBrushColor(Color32 colorD)
    {
        drawcolor.SetBrushColor(colorD);
    }

    //清除画布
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

    //绘制贴图
    public void DrawTexture(string texname,bool tempdraw = false)
    {
        isDrawTex = tempdraw;
        if (texname != string.Empty)
        {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }

    //设置画笔样子
    public void SetBrushShape(BrushShape shape)
    {
        drawcolor.SetBrushShape(shape);
    }

    //设置画笔大小
    public void SetBrushSize(int brushsize)
    {
        brushSize = brushsize;
    }

    public void SetisSpray(bool temp)
    {
        spraytimer = 0;
        isspray = temp;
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
    private Vector2 firstPos = Vector2.zero;
    private DrawPic drawcolor;
    private bool isDrawTex = false;
    private Texture2D drawTex;
    private string Texpath = "Texture/4_texture/";
    private bool isspray = false;
    private float spraytimer = 0;
    private Texture2D ColorTex;
    private Vector3 partPos;
    private float firstColorAlpha = 0;

    // Use this for initialization
    void Start()
    {
        drawcolor = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255), 5);
        drawcanvas = new Texture2D((int)this.transform.GetComponent<RectTransform>().sizeDelta.x, (int)this.transform.GetComponent<RectTransform>().sizeDelta.y);
        drawcolor.ClearPic(drawcanvas);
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
                    if (hit2D.collider.gameObject.tag == "drawletter")
                    {
                        firstPos = coordinate.TransformScreenToPixelPos(
                                                Input.mousePosition,
                                                ImageLeftDown,
                                                ImageRightUp
                                                , new Vector2(drawcanvas.width, drawcanvas.height));
                        transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = false;
                        firstColorAlpha= ColorTex.GetPixel((int)firstPos.x, (int)firstPos.y).a;
                    }
                    else
                    {
                        firstPos = Vector2.zero;
                    }
                }
            }

            //喷枪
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
                    firstPos = Vector2.zero;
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
                        if (Vector2.Distance(firstPos, currpos) > 5 && firstPos != Vector2.zero)
                        {
                            Vector2 startPos = firstPos;
                            for (int i = 0; i < Vector2.Distance(startPos, currpos) / 3; i++)
                            {
                                firstPos = Vector2.Lerp(startPos, currpos, i * 3 / Vector2.Distance(startPos, currpos));
                                if (!isDrawTex)
                                {
                                    drawcolor.DrawWord(firstPos, drawcanvas);
                                }
                                else
                                {
                                    drawcolor.DrawWordTex(firstPos, drawcanvas, drawTex);
                                }                             
                            }
                            drawcanvas.Apply();
                        }

                        else
                        {
                            if (!isDrawTex)
                            {
                                drawcolor.DrawWord(currpos, drawcanvas);
                            }
                            else
                            {
                                drawcolor.DrawWordTex(currpos, drawcanvas, drawTex);
                            }                         
                            firstPos = currpos;
                            drawcanvas.Apply();
                        }

                        //声音      
                        AudioManager.instance.PlayToolSound();

                    }
                    else
                    {
                        firstPos = Vector2.zero;
                    }
                }
            }

            //松手
            if (Input.GetMouseButtonUp(0))
            {
                drawcolor.SetTargetColor(new Color32(255, 255, 255, 255));
                firstPos = Vector2.zero;
                transform.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
                transform.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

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
    public void SetBrushColor(Color32 colorD)
    {
        drawcolor.SetBrushColor(colorD);
    }

    //清除画布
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

    //绘制贴图
    public void DrawTexture(string texname, bool tempdraw = false)
    {
        isDrawTex = tempdraw;
        if (texname != string.Empty)
        {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }

    //设置画笔样子
    public void SetBrushShape(BrushShape shape)
    {
        drawcolor.SetBrushShape(shape);
    }

    //设置画笔大小
    public void SetBrushSize(int brushsize)
    {
        brushSize = brushsize;
    }

    public void SetisSpray(bool temp)
    {
        spraytimer = 0;
        isspray = temp;
    }
}
