/*
 * Runs a drag-and-drop sticker book from mouse or touch input, checked every frame until gameisEnd
 * is set. While the button is held, a point raycast finds a "sticker" item in a scrolling list and
 * loads its sprite into a shared "target" image three parents up. A leftward swipe longer than 5
 * pixels shows that image, hides the list item and turns off the ScrollRect so the drag does not
 * scroll the list. On release, if the target rests inside a fixed rectangle, a prefab copy is
 * placed under "sticker/complete", a sound plays and a star effect flashes. Stickers already
 * placed ("stickerComplete") can be dragged again while held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stickerContent : MonoBehaviour
{
    /// <summary>
    /// List item picked up last; it is shown again on release or by SetFirstState.
    /// </summary>
    Transform currentTarget = null;
    
    Vector2 targetfinalPos = Vector2.zero;  //当前选中贴纸在目标框的具体坐标

	private bool gameisEnd = false; //游戏是否结束

    float timer = 0; //游戏计时器


    /// <summary>
    /// A placed sticker being dragged; the first held frame over it only records it, and movement
    /// starts on the next frame.
    /// </summary>
    private Transform currentsticker = null;  //最终完成的贴纸

    /// <summary>
    /// Zero means no press has been recorded yet; it is reset to zero on release.
    /// </summary>
    private  Vector2 firstPos = Vector2.zero;   //触摸第一位置坐标
    private GameObject go = null;

    string stickerTexPath = "Texture/5_sticker/";   //目标贴纸图片路径
    string stickerPrefabpath = "GamePrefab/1_sticker/"; //目标贴纸预制件路径
  Vector2 stickerPos = Vector2.zero;  //贴纸放大后的坐标

  /// <summary>
  /// Random.Range with int bounds excludes the upper bound, so this is 1 or 2.
  /// </summary>
  int randomNum = 1; 

    Vector3 anchoredPos = Vector3.zero;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!gameisEnd)
        {
            //手势按下
            if (Input.GetMouseButton(0))
            {
                
                // Once the target image is showing, it follows the pointer and no raycast is made.
                if (transform.parent.parent.parent.Find("target").gameObject.activeSelf)   //如果是在选中选中框里
                {
                    // ScreenToWorldPoint gives a depth taken from the camera, so the next two
                    // lines keep x and y and reset the anchored z to 0.
                    transform.parent.parent.parent.Find("target").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					targetfinalPos = transform.parent.parent.parent.Find("target").GetComponent<RectTransform>().anchoredPosition;
					transform.parent.parent.parent.Find("target").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(targetfinalPos.x, targetfinalPos.y, 0);
                }
                else
                {
                
                // A zero-direction ray tests only what lies under the pointer.
                RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit2d.collider != null)
                {
                    if (hit2d.collider.gameObject.tag == "sticker")
                    {
                        currentTarget = hit2d.collider.gameObject.transform;
                        // The hit object's name must match a sprite under the sticker texture
                        // path.
                        transform.parent.parent.parent.Find("target").GetComponent<Image>().sprite = Resources.Load<Sprite>(stickerTexPath+hit2d.collider.gameObject.name);
                        transform.parent.parent.parent.Find("target").GetComponent<Image>().SetNativeSize();
                        transform.parent.parent.parent.Find("target").gameObject.transform.position = hit2d.collider.gameObject.transform.position;
                        
                        if (firstPos == Vector2.zero)
                        {
                            
                            firstPos = Input.mousePosition;
                        }
                        else
                        {
                           
                            // Example: firstPos (100,200), pointer (80,203) gives vector (-20,3),
                            // angle about 171 degrees, which is left; distance about 20 is over 5,
                            // so the sticker is picked up.
                            if (GetMoveDirection(firstPos, Input.mousePosition) == moveDirection.left&&Vector2.Distance(firstPos,Input.mousePosition)>5)
                            {

                                AudioManager.instance.PlayButtonSound();

                                transform.parent.parent.parent.Find("target").gameObject.SetActive(true);
                                currentTarget.gameObject.SetActive(false);
                                transform.parent.GetComponent<ScrollRect>().enabled = false;
                            }
                        }
                    }
                    //碰到已经添加上的提示贴纸后
                    else if (hit2d.collider.gameObject.tag == "stickerComplete")
                    {
                        //如果是第一碰到的提示贴纸
                        if(currentsticker == null)
                        {
                            
                            currentsticker = hit2d.collider.gameObject.transform;
                        }
                        else
                        {
                            //重新设置提示贴纸的坐标位置
                            currentsticker.SetParent(transform.parent.parent.parent.transform.Find("sticker"));
                            // z of -10 puts the dragged sticker in front of the page.
                            currentsticker.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            stickerPos = currentsticker.GetComponent<RectTransform>().anchoredPosition;
                            currentsticker.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(stickerPos.x, stickerPos.y, -10);
                        }
                    }
                }
                }
            }
            // 手势抬起后
            if (Input.GetMouseButtonUp(0))
            {
                firstPos = Vector2.zero;
                transform.parent.GetComponent<ScrollRect>().enabled = true;
                //如果贴纸弹出框是显示的，即触发了贴纸的滑块操作
                if (transform.parent.parent.parent.Find("target").gameObject.activeSelf)
                {
                    // Anchored position of the dropped target; z is always 0 here.
                    anchoredPos = transform.parent.parent.parent.Find("target").GetComponent<RectTransform>().anchoredPosition;
                    //如果贴纸挪到目标页面区域内
                    if (anchoredPos.x < 240 && anchoredPos.y < 280 && anchoredPos.y > -380 && anchoredPos.x > -520)
                    {
                        // Drops count only inside x between -520 and 240 and y between -380 and
                        // 280, exclusive; anchored (0,0) places a sticker, while (300,0) does not.
                        GenerateSticker(currentTarget.gameObject.name, transform.parent.parent.parent.Find("target").gameObject.transform.position);
                        randomNum = Random.Range(1, 3);
                        AudioManager.instance.PlaySound("sticker_" + randomNum);
						// The star effect is moved to the release point and brought forward to z
						// -10.
						transform.parent.parent.parent.parent.transform.Find("starsticker").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        anchoredPos = transform.parent.parent.parent.parent.transform.Find("starsticker").GetComponent<RectTransform>().anchoredPosition;
                        transform.parent.parent.parent.parent.transform.Find("starsticker").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(anchoredPos.x, anchoredPos.y, -10);

                        StartCoroutine(showStarParticle());
                    }
                    // The list item is restored whether or not a sticker was placed, so it can be
                    // used again.
                    transform.parent.parent.parent.Find("target").gameObject.SetActive(false);
                    currentTarget.gameObject.SetActive(true);
                }
                if(currentsticker != null)
                {
                    // Returns the dragged sticker to the completed group and ends its drag.
                    currentsticker.SetParent(transform.parent.parent.parent.transform.Find("sticker/complete"));
                    currentsticker = null;
                }

            }
        }
    }

    //重置开始UI位置
    public void SetFirstState()
    {
        // Cancels a pickup in progress, putting the list item back.
        if (transform.parent.parent.parent.Find("target").gameObject.activeSelf)
        {
            transform.parent.parent.parent.Find("target").gameObject.SetActive(false);
            currentTarget.gameObject.SetActive(true);
        }
    }

    //检测手势方向
    public moveDirection GetMoveDirection(Vector2 startPos, Vector2 mousePos)//From a to b
    {
        // Vector2.Angle is unsigned (0 to 180); mirroring downward moves to 360 minus the angle
        // gives a full turn counterclockwise from right, e.g. (0,-10) gives 90, then 270, which is
        // down.
        float angle = Vector2.Angle(mousePos - startPos, Vector2.right);
        if (startPos.y > mousePos.y)
        {
            angle = 360 - angle;
        }
        // Exact boundaries and the gaps 15 to 30 and 300 to 315 fall through to none, as does no
        // movement.
        if ((angle > 315 && angle < 360) || (angle > 0 && angle < 15))
        {
            return moveDirection.right;
        }
        else if (angle > 30 && angle < 160)
        {
            return moveDirection.up;
        }
        else if (angle > 160 && angle < 220)
        {
            return moveDirection.left;
        }
        else if (angle > 220 && angle < 300)
        {
            return moveDirection.down;
        }
        else
        {
            return moveDirection.none;
        }
    }

    /// <summary>
    /// 生成贴纸
    /// </summary>
    /// <param name="stickername"></param>
    /// <param name="position"></param>
    private void GenerateSticker(string stickername,Vector3 position)
    {
        // The prefab must share its name with the list item that was picked.
        go = Resources.Load(stickerPrefabpath+stickername) as GameObject;
        GameObject sticker = GameObject.Instantiate(go);
        // Named with the child count before it is added, so placed stickers are named 0, 1, 2 in
        // order.
        sticker.name = transform.parent.parent.parent.transform.Find("sticker/complete").childCount.ToString();
        sticker.transform.SetParent(transform.parent.parent.parent.transform.Find("sticker/complete")) ;
        sticker.transform.position = position;
        // Keeps x and y but sets z to -1; scale is reset because reparenting keeps the prefab's
        // world scale.
        sticker.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(sticker.transform.GetComponent<RectTransform>().anchoredPosition.x, sticker.transform.GetComponent<RectTransform>().anchoredPosition.y, -1);
        sticker.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    //星星粒子的播放效果
    private IEnumerator showStarParticle()
    {
        transform.parent.parent.parent.parent.transform.Find("starsticker").gameObject.SetActive(true);

        // The star effect stays visible for 0.9 seconds.
        yield return new WaitForSeconds(0.9f);

        transform.parent.parent.parent.parent.transform.Find("starsticker").gameObject.SetActive(false);
    }

    /// <summary>
    /// GetMoveDirection returns only left, right, up, down or none.
    /// </summary>
    public enum moveDirection
    {
        left,
        right,
        up,
        down,
        none,
        all
    }

}
