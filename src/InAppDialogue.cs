/*
 * Draws the purchase dialogue with IMGUI on every GUI pass while
 * AppController.showPurchaseDialogue is set. The text reports AppController.toPlay, which
 * SubItemScroller writes when a locked item is tapped. The buy button plays a click, logs an
 * analytics event and calls CallInApp.CallInAppFun. The close button clears both dialogue flags.
 * The object persists across scene loads, so a raised flag is drawn in whichever scene is current.
 */
using System;
using UnityEngine;

[Serializable]
public class InAppDialogue : MonoBehaviour
{
    public GUISkin newSkin;

    private string inAppText;

    public virtual void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        if (AppController.showPurchaseDialogue) {
            // This is set on each pass while the dialogue is shown. It makes the scrollers skip
            // input and drawing, and makes Back's Escape close the dialogue instead of leaving the
            // scene.
            AppController.isDialogue = true;
            this.UnlockDialogue();
        }
    }

    public virtual void UnlockDialogue()
    {
        inAppText = "Make " + AppController.toPlay + " more " + "ice\n smoothies to unlock this\n item or pay $0.99\n to unlock all\n game content";
        // The frame takes the size of the "label" style's background texture, with each side run
        // through getMWidth/getMHeight. It is offset from screen centre left by 4/7 of that width
        // and up by half its height; for example, a 700-wide texture gives a left offset of
        // getMWidth(400).
        Rect purchaseFrameRect = new Rect(Screen.width / 2 - AppController.getMWidth(4 * newSkin.GetStyle("label").normal.background.width / 7), Screen.height / 2 - AppController.getMHeight(newSkin.GetStyle("label").normal.background.height / 2), AppController.getMWidth(newSkin.GetStyle("label").normal.background.width), AppController.getMHeight(newSkin.GetStyle("label").normal.background.height));
        GUI.BeginGroup(purchaseFrameRect, string.Empty, newSkin.GetStyle("label"));
        // The font size and colour are written into the shared skin style on every pass, before
        // the label reads them.
        newSkin.customStyles[2].fontSize = (int)AppController.getMWidth(55);
        newSkin.customStyles[2].normal.textColor = Color.white;
        GUI.Label(new Rect(AppController.getMWidth(560), AppController.getMHeight(260), 0, 0), inAppText, newSkin.customStyles[2]);
        // The buy button is sized from customStyles[0]'s background texture, and its position is
        // relative to the group.
        if (GUI.Button(new Rect(AppController.getMWidth(250), AppController.getMHeight(440), AppController.getMWidth(newSkin.customStyles[0].normal.background.width), AppController.getMHeight(newSkin.customStyles[0].normal.background.height)), string.Empty, newSkin.customStyles[0])) {
            if (AppController.isSound) {
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
            }
            GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "Purchased", "Buy", null);
            CallInApp.CallInAppFun();
        }
        // The close button is sized from customStyles[1]; clearing both flags hides the dialogue
        // on the next GUI pass and lets the scrollers take input again.
        if (GUI.Button(new Rect(AppController.getMWidth(570), AppController.getMHeight(440), AppController.getMWidth(newSkin.customStyles[1].normal.background.width), AppController.getMHeight(newSkin.customStyles[1].normal.background.height)), string.Empty, newSkin.customStyles[1])) {
            if (AppController.isSound) {
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
            }
            AppController.isDialogue = false;
            AppController.showPurchaseDialogue = false;
        }
        GUI.EndGroup();
    }

    public virtual void Main()
    {
    }
}
