/*
 * Runs a vertical, touch-driven list of category buttons. OnGUI lays out a window with a scroll
 * view of numRows buttons styled from optionsSkin.customStyles, while Update reads raw touches to
 * scroll, fling and pick rows. A tap that begins and ends inside the list without dragging
 * activates the matching entry of subItemsArray and deactivates the rest. Update's hit tests use
 * windowRect and listSize as last computed by OnGUI, and all input and drawing stop while
 * AppController.isDialogue is set.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ItemButtonScroller : MonoBehaviour
{
    public GUISkin optionsSkin;

    public GUIStyle rowSelectedStyle;

    public Vector2 scrollPosition;

    public float inertiaDuration;

    public int numRows;

    public Vector2 rowSize;

    public Vector2 windowMargin;

    public Vector2 listMargin;

    public Vector2 buttonMargin;

    private Rect windowRect;

    private Vector2 listSize;

    /// <summary>
    /// Row under a touch that began inside the list, or -1. A drag beyond 5 units, a cancel or
    /// leaving the list resets it, so only a nearly still tap selects.
    /// </summary>
    private int selected;

    /// <summary>
    /// Fling speed in scroll units per second, set when a drag ends; 0 means no inertia is running.
    /// </summary>
    private float scrollVelocity;

    private float timeTouchPhaseEnded;

    private float previousDelta;

    /// <summary>
    /// Drag-strength bucket from -3 to 3, taken from the last Moved frame's vertical delta and used
    /// as the fling multiplier.
    /// </summary>
    private int direction;

    private Rect rBtn;

    public GameObject[] subItemsArray;

    private BoxCollider2D objectCollider;

    /// <summary>
    /// -1 means no row is selected; a value for inertiaDuration saved in the Inspector replaces the
    /// 0.75 s default.
    /// </summary>
    public ItemButtonScroller()
    {
        selected = -1;
        inertiaDuration = 0.75f;
    }

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!AppController.isDialogue) {
            // With zero or several touches, any pending selection is dropped and a running fling
            // decays. The speed is lerped from scrollVelocity to 0 over inertiaDuration since
            // release; for example, 0.375 s after release with an inertia of 0.75, t is 0.5 and
            // the list moves at half the release speed.
            if (Input.touchCount != 1) {
                selected = -1;
                if (scrollVelocity != 0) {
                    float t = Time.time;
                    t -= timeTouchPhaseEnded;
                    t /= inertiaDuration;
                    float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    scrollPosition.y = scrollPosition.y + frameVelocity * Time.deltaTime;
                    // Once t reaches 1, Lerp already returns 0; zeroing the velocity ends the
                    // decay branch.
                    if (t >= 1) {
                       scrollVelocity = 0;
                    }
                }
                return;
            }
            Touch touch = Input.touches[0];
            bool isInsideList = this.IsTouchInsideList(touch.position);
            // A new touch inside the list picks a candidate row and halts any fling.
            if (touch.phase == TouchPhase.Began && isInsideList) {
                selected = this.TouchToRowIndex(touch.position);
                previousDelta = 0;
                scrollVelocity = 0;
            }
            else {
                // A cancel, or a touch outside the list, drops the candidate, and moving back
                // inside does not restore it.
                if (touch.phase == TouchPhase.Canceled || !isInsideList) {
                    selected = -1;
                    previousDelta = 0;
                }
                else {
                    if (touch.phase == TouchPhase.Moved && isInsideList) {
                        // Deltas within ±5 count as jitter, so a slightly moving tap still
                        // selects; larger deltas scroll the list by the finger's movement.
                        if (touch.deltaPosition.y > 5 || touch.deltaPosition.y < -5) {
                            selected = -1;
                            previousDelta = touch.deltaPosition.y;
                            scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
                        }
                        // Later checks overwrite earlier ones, so a delta of 80 ends as 3 and a
                        // delta of -25 ends as -2.
                        if (touch.deltaPosition.y == 0) {
                           direction = 0;
                        }
                        if (touch.deltaPosition.y < 20) {
                            if (touch.deltaPosition.y > 0) {
                               direction = 1;
                            }
                        }
                        if (touch.deltaPosition.y > 20) {
                            direction = 2;
                        }
                        if (touch.deltaPosition.y > 70) {
                            direction = 3;
                        }
                        if (touch.deltaPosition.y < 0) {
                            if (touch.deltaPosition.y > -20) {
                                direction = -1;
                            }
                        }
                        if (touch.deltaPosition.y <= -20) {
                           direction = -2;
                        }
                        if (touch.deltaPosition.y < -70) {
                            direction = -3;
                        }
                    }
                    else {
                        if (touch.phase == TouchPhase.Ended) {
                            if (isInsideList) {
                                if (selected > -1) {
                                    scrollVelocity = 0;
                                    previousDelta = 0;
                                    direction = 0;
                                    Debug.Log("Player selected row " + selected);
                                    // selected can reach numRows - 1, so subItemsArray needs at
                                    // least numRows entries.
                                    for (int i = 0; i < subItemsArray.Length; i++) {
                                        subItemsArray[i].SetActive(false);
                                    }
                                    subItemsArray[selected].SetActive(true);
                                    if (AppController.isSound) {
                                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                                    }
                                    selected = -1;
                                }
                                else {
                                    // Fling speed is direction × 15 divided by the last frame's
                                    // touch deltaTime; for example, direction 2 with deltaTime
                                    // 0.02 s gives 1500 units per second.
                                    scrollVelocity = direction * 15 / touch.deltaTime;
                                    timeTouchPhaseEnded = Time.time;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (!AppController.isDialogue) {
            // The window's origin is fixed at getMWidth(1000), getMHeight(155), and its size is
            // the screen minus twice windowMargin; TouchToRowIndex uses the same 155 top.
            windowRect = new Rect(AppController.getMWidth(1000f), AppController.getMHeight(155f), Screen.width - 2 * AppController.getMWidth(windowMargin.x), Screen.height - 2 * AppController.getMHeight(windowMargin.y));
            listSize = new Vector2(windowRect.width - 2 * AppController.getMWidth(listMargin.x), windowRect.height - 2 * AppController.getMHeight(listMargin.y));
            // Window id 0; DoWindow draws the list inside it.
            GUI.Window(0, windowRect, DoWindow, string.Empty, rowSelectedStyle);
        }
    }

    public virtual void DoWindow(int windowID)
    {
        Rect scrollFrameRect = new Rect(AppController.getMWidth(listMargin.x), AppController.getMHeight(listMargin.y), listSize.x, listSize.y);
        // Content height is numRows times the row pitch (row height plus the vertical button
        // margin), and it sets the scroll range.
        Rect scrollViewRect = new Rect(0, 0, AppController.getMWidth(rowSize.x), numRows * (AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
        scrollPosition = GUI.BeginScrollView(scrollFrameRect, scrollPosition, scrollViewRect, false, false);
        rBtn = new Rect(AppController.getMWidth(20), AppController.getMHeight(20), AppController.getMWidth(rowSize.x), AppController.getMHeight(rowSize.y));
        for (int i = 0; i < numRows; i++) {
            // Only rows that overlap the visible band are drawn, but rBtn advances for every row
            // so that positions stay fixed.
            if (rBtn.yMax >= scrollPosition.y && rBtn.yMin <= scrollPosition.y + scrollFrameRect.height) {
                // Row i uses customStyles[i], so the skin needs at least numRows custom styles.
                bool btn = GUI.Button(rBtn, string.Empty, optionsSkin.customStyles[i]);
                if (btn && Application.platform != RuntimePlatform.Android) {
                }
            }
            rBtn.y = rBtn.y + (AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y));
        }
        GUI.EndScrollView();
    }

    public virtual int TouchToRowIndex(Vector2 touchPos)
    {
        // Touch y counts from the bottom and GUI y from the top, so y is flipped. Then the scroll
        // offset is added, the window top, list margin and the rows' 20-unit top offset are
        // removed, and the result is divided by the row pitch. Example: yInv 450 with pitch 200
        // gives row 2.
        float yInv = Screen.height - touchPos.y;
        yInv += scrollPosition.y;
        yInv -= AppController.getMHeight(155);
        yInv -= AppController.getMHeight(listMargin.y);
        yInv -= AppController.getMHeight(20);
        int rowIndex = (int)(yInv / (AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
        rowIndex = Mathf.Min(rowIndex, numRows - 1);
        return rowIndex;
    }

    public virtual bool IsTouchInsideList(Vector2 touchPos)
    {
        // Touch y is flipped to GUI's top-down y, and the list frame is rebuilt in screen space by
        // adding the window origin to the list margin.
        Vector2 gPos = new Vector2(touchPos.x, Screen.height - touchPos.y);
        Rect scrollFrameRect = new Rect(AppController.getMWidth(listMargin.x) + windowRect.x, AppController.getMHeight(listMargin.y) + windowRect.y, listSize.x, listSize.y);
        return scrollFrameRect.Contains(gPos);
    }

    public virtual void Main()
    {
    }
}
