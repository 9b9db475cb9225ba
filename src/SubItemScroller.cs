/*
 * Runs a horizontal, touch-driven strip of item buttons for one category. OnGUI draws numRows
 * buttons and puts a lock button over items not yet earned, while Update reads raw touches to
 * scroll, fling and pick items. A still tap on an unlocked item loads a sprite named pathString
 * plus the item's style name onto subItemGameObject. A tap on a locked item stores how many more
 * plays it needs and raises the purchase dialogue. Thresholds come from UnlockedArray.ItemsList at
 * itemCategoryNumber, which UnlockedArray.Awake must have filled before this Start runs.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class SubItemScroller : MonoBehaviour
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

    private int selected;

    private float scrollVelocity;

    private float timeTouchPhaseEnded;

    private float previousDelta;

    private int direction;

    private Rect rBtn;

    /// <summary>
    /// Object that is shown and given a new sprite on a successful pick; its SubItemSpriteChange is
    /// looked up once in Awake.
    /// </summary>
    public GameObject subItemGameObject;

    /// <summary>
    /// Resources path prefix; the picked item's custom style name is appended to it.
    /// </summary>
    public string pathString;

    /// <summary>
    /// Index into UnlockedArray.ItemsList, and the base of this window's GUI id.
    /// </summary>
    public int itemCategoryNumber;

    private Rect lockRect;

    private SubItemSpriteChange spriteChangeObject;

    /// <summary>
    /// Play counts needed to unlock each item, indexed by row.
    /// </summary>
    private int[] unlockedArray;

    public SubItemScroller()
    {
        selected = -1;
        inertiaDuration = 0.75f;
    }

    public virtual void Awake()
    {
        spriteChangeObject = (SubItemSpriteChange)subItemGameObject.GetComponent(typeof(SubItemSpriteChange));
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Start()
    {
        // The order in which UnlockedArray adds its arrays fixes which category each index refers
        // to.
        unlockedArray = UnlockedArray.ItemsList[itemCategoryNumber];
    }

    public virtual void Update()
    {
        if (!AppController.isDialogue) {
            // Inertia decays as in the vertical scroller, but along x and subtracted, to match the
            // drag step, where a rightward finger move lowers scrollPosition.x.
            if (Input.touchCount != 1) {
                selected = -1;
                if (scrollVelocity != 0) {
                    float t = Time.time;
                    t -= timeTouchPhaseEnded;
                    t /= inertiaDuration;
                    float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    scrollPosition.x = scrollPosition.x - frameVelocity * Time.deltaTime;
                    if (t >= 1) {
                        scrollVelocity = 0;
                    }
                }
                return;
            }
            Touch touch = Input.touches[0];
            bool isInsideList = this.IsTouchInsideList(touch.position);
            if (touch.phase == TouchPhase.Began && isInsideList) {
                selected = this.TouchToRowIndex(touch.position);
                previousDelta = 0;
                scrollVelocity = 0;
            }
            else if (touch.phase == TouchPhase.Canceled || !isInsideList) {
                selected = -1;
                previousDelta = 0;
            }
            else if (touch.phase == TouchPhase.Moved && isInsideList) {
                // Deltas within ±5 count as jitter, so a slightly moving tap still selects.
                if (touch.deltaPosition.x > 5 || touch.deltaPosition.x < -5) {
                    selected = -1;
                    previousDelta = touch.deltaPosition.x;
                    scrollPosition.x = scrollPosition.x - touch.deltaPosition.x;
                }
                // Later checks overwrite earlier ones, so a delta of 80 ends as 3 and -25 ends as
                // -2.
                if (touch.deltaPosition.x == 0) {
                   direction = 0;
                }
                if (touch.deltaPosition.x < 20) {
                    if (touch.deltaPosition.x > 0) {
                        direction = 1;
                    }
                }
                if (touch.deltaPosition.x > 20) {
                   direction = 2;
                }
                if (touch.deltaPosition.x > 70) {
                    direction = 3;
                }
                if (touch.deltaPosition.x < 0) {
                    if (touch.deltaPosition.x > -20) {
                        direction = -1;
                    }
                }
                if (touch.deltaPosition.x <= -20) {
                    direction = -2;
                }
                if (touch.deltaPosition.x < -70) {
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
                            Debug.Log("Player selected Item Number " + selected);
                            // A purchase (isPurchased 1) opens locked items too.
                            if (!this.IsLocked(selected) || AppController.isPurchased == 1) {
                                this.OnSelectionSucceed(selected);
                            }
                            else {
                                this.OnSelectionFailed(selected);
                            }
                            // The click plays whether or not the pick succeeded.
                            if (AppController.isSound) {
                                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                            }
                            selected = -1;
                        }
                        else {
                            // For example, direction -3 with deltaTime 0.05 s gives -900; because
                            // the inertia step subtracts it, scrollPosition.x keeps rising after a
                            // leftward drag.
                            scrollVelocity = direction * 15 / touch.deltaTime;
                            timeTouchPhaseEnded = Time.time;
                        }
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (!AppController.isDialogue) {
            // The window's origin is fixed at getMWidth(5), getMHeight(20), and its size is the
            // screen minus twice windowMargin.
            windowRect = new Rect(AppController.getMWidth(5f), AppController.getMHeight(20f), Screen.width - 2 * AppController.getMWidth(windowMargin.x), Screen.height - 2 * AppController.getMHeight(windowMargin.y));
            listSize = new Vector2(windowRect.width - 2 * AppController.getMWidth(listMargin.x), windowRect.height - 2 * AppController.getMHeight(listMargin.y));
            // The id itemCategoryNumber + 1 gives each category its own window id, distinct from
            // the 0 used by ItemButtonScroller.
            GUI.Window(itemCategoryNumber + 1, windowRect, DoWindow, string.Empty, rowSelectedStyle);
        }
    }

    public virtual void DoWindow(int windowID)
    {
        Rect scrollFrameRect = new Rect(AppController.getMWidth(listMargin.x), AppController.getMHeight(listMargin.y), listSize.x, listSize.y);
        // Content width is numRows times the pitch (row width plus the horizontal button margin),
        // and it sets the scroll range.
        Rect scrollViewRect = new Rect(0, 0, numRows * (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)), AppController.getMHeight(rowSize.y));
        scrollPosition = GUI.BeginScrollView(scrollFrameRect, scrollPosition, scrollViewRect, false, false);
        rBtn = new Rect(AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y), AppController.getMWidth(rowSize.x), AppController.getMHeight(rowSize.y));
        // The 40×60 lock box is centred horizontally on the first button and moves at the same
        // pitch as the buttons.
        lockRect = new Rect(AppController.getMWidth(rowSize.x / 2 - 20 + buttonMargin.x), AppController.getMHeight(rowSize.y / 2 - 30), AppController.getMWidth(40), AppController.getMHeight(60));
        for (int i = 0; i < numRows; i++) {
            if (rBtn.xMax >= scrollPosition.x && rBtn.xMin <= scrollPosition.x + scrollFrameRect.width) {
                bool btn = GUI.Button(rBtn, string.Empty, optionsSkin.customStyles[i]);
                // The lock uses customStyles[numRows], one past the item styles, so the skin needs
                // numRows + 1 custom styles; after a purchase no locks are drawn, matching the
                // rule in Update.
                if (AppController.isPurchased == 0 && this.IsLocked(i)) {
                    btn = GUI.Button(lockRect, string.Empty, optionsSkin.customStyles[numRows]);
                }
                if (btn && Application.platform != RuntimePlatform.Android) {
                }
            }
            rBtn.x = rBtn.x + (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x));
            lockRect.x = lockRect.x + (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x));
        }
        GUI.EndScrollView();
    }

    public virtual int TouchToRowIndex(Vector2 touchPos)
    {
        // x needs no flip, because screen and GUI x both run left to right. The scroll offset is
        // added, the window and list margins are removed, and the result is divided by the pitch;
        // for example, 530 with a pitch of 250 gives item 2.
        float touchX = touchPos.x;
        touchX += scrollPosition.x;
        touchX -= AppController.getMWidth(windowMargin.x);
        touchX -= AppController.getMWidth(listMargin.x);
        int rowIndex = (int)(touchX / (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)));
        // A touch past the last item picks numRows - 1.
        rowIndex = Mathf.Min(rowIndex, numRows - 1);
        return rowIndex;
    }

    public virtual bool IsTouchInsideList(Vector2 touchPos)
    {
        Vector2 gPos = new Vector2(touchPos.x, Screen.height - touchPos.y);
        Rect scrollFrameRect = new Rect(AppController.getMWidth(listMargin.x) + windowRect.x, AppController.getMHeight(listMargin.y) + windowRect.y, listSize.x, listSize.y);
        return scrollFrameRect.Contains(gPos);
    }

    public virtual bool IsLocked(int rowNo)
    {
        int unlockNo = unlockedArray[rowNo];
        // An item is locked while the stored play count is below its threshold: threshold 3 with 2
        // plays is locked, and with 3 plays it is open.
        return unlockNo > AppController.gamePlayed;
    }

    public virtual void OnSelectionSucceed(int rowNo)
    {
        string customStyleName = optionsSkin.customStyles[rowNo].name;
        // The style name must match a sprite asset under pathString in a Resources folder.
        string fullPathString = pathString + customStyleName;
        subItemGameObject.SetActive(true);
        spriteChangeObject.OnItemTapped(fullPathString);
    }

    public virtual void OnSelectionFailed(int rowNo)
    {
        int unlockNo = unlockedArray[rowNo];
        // toPlay is the shortfall; threshold 5 with 2 plays stores 3, which InAppDialogue shows in
        // its text.
        AppController.toPlay = unlockNo - AppController.gamePlayed;
        AppController.showPurchaseDialogue = true;
    }

    public virtual void Main()
    {
    }
}
