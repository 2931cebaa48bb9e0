/*
 * Steps through the answered items of test 1 one at a time for review. Start picks the first item
 * whose rightwrong flag is false and turns on the errors-only toggle, or starts at item 1 with it
 * off when every item is right. p1test copies the current item's prompt from mydic.chnword and
 * four options from mydic.engword into pubvar fields, which OnGUI draws each frame with the
 * right/wrong display and per-option buttons that call ResetAllmyWin. The previous and next
 * buttons call moveNxtPre with the toggle state, step pubvar.xitem and reload the item through
 * p1test.
 */
using UnityEngine;

public class anaP1Code : MonoBehaviour
{
    public GUISkin testGUIskin;
    /// <summary>
    /// Left at its default of 0 in this class, so slot always equals pubvar.xitem.
    /// </summary>
    private int xitembase;
    private bool allO;

    public Texture2D specIcon;
    public Texture2D p2Texture;
    public Texture2D btn2Texture;

    public string stringOfKeyin;
    public Texture2D btnTexture;

    /// <summary>
    /// Indexes mypicknum and is passed to rightAndwrong and moveNxtPre; items run from 1 to
    /// mypicknum[testnum] - 1.
    /// </summary>
    private int testnum = 1;
    private pubvar myPubvar = new pubvar();
    private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiStyle2 = new GUIStyle();
    private GUIStyle guiStyle3 = new GUIStyle();
    private GUIStyle guiStyle4 = new GUIStyle();  

    private string soundFile;
    private string xy1;
    private bool toggleErrOnly;

    // Use this for initialization
    void Start()
    {
        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();

        pubvar.xitem = 1;  //start from the next one

        pubvar.xEnd = false;

        int i;
        // With mypicknum[1] = 11, items 1 to 10 are checked; if item 4 is the first marked wrong,
        // xitem becomes 4 and the loop stops with i = 4.
        for (i = 1; i < pubvar.mypicknum[testnum]; i++)
        {
            if (!pubvar.mypick.rightwrong[i + xitembase])
            {
                pubvar.xitem = i;
                break;
            }

        }
        // i reaches mypicknum[testnum] only when no break happened, meaning no wrong item was
        // found; when mypicknum[testnum] is 1 the loop does not run and this also holds.
        if (i == pubvar.mypicknum[testnum])
        {
            allO = true;
        }
        // All right: review from item 1 with the toggle off. Otherwise review starts at the first
        // wrong item with the toggle on.
        if (allO)
        {
            toggleErrOnly = false;
            pubvar.xitem = 1;
        }
        else
        {
            toggleErrOnly = true;
        }

        // Guards the item range; with mypicknum[testnum] = 1, xitem 1 is not below 1, so no item
        // is loaded.
        if (pubvar.xitem < pubvar.mypicknum[testnum])
        {   //recheck
            p1test();
        }
    }

    void OnApplicationQuit()
    {
        Application.CancelQuit();
    }

    // Update is called once per frame
    void Update()
    {
  
    }

    void Awake()
    {


    }

    void OnGUI()
    {
        // Computed once per frame, so if the previous button changes xitem below, the next-button
        // test still uses the slot from before the click.
        int slot = pubvar.xitem + xitembase;
        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
        GUI.skin = testGUIskin;

        GUI.DrawTexture(new Rect(pubvar.deltaW + 0, 0, pubvar.baseW, pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);

        guiStyle.alignment = TextAnchor.UpperCenter;
        guiStyle.fontSize = 24;
        guiStyle.normal.textColor = pubvar.myBlue;
        GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);

        guiStyle.fontSize = 20;
        guiStyle.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(pubvar.deltaW + 330, 105, 550, 40), pubvar.testTitles[1], guiStyle);

        pubvar.TheXitem(40,560, guiStyle);

        //recheck toggle here
        guiStyle4 = GUI.skin.toggle;
        guiStyle4.fontSize = 32;
        guiStyle4.alignment = TextAnchor.MiddleLeft;
        toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW/2 + 30, 530, 40, 40), toggleErrOnly,
            pubvar.StrTable[46], testGUIskin.customStyles[0]);

        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;

        guiStyle.fontSize = 36;
        guiStyle.normal.textColor = pubvar.mycolor3;
        guiStyle.alignment = TextAnchor.UpperLeft;
        GUI.Label(new Rect(pubvar.deltaW + 40, 160, pubvar.baseW - 200, 100), 
            pubvar.xtarget, guiStyle);

        // Five buttons at y 200, 300, 345, 390 and 435 pass 0 to 4 to ResetAllmyWin; 1 to 4 sit on
        // the option rows at the same heights, and 0 beside the prompt.
        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 200, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(0);
        }
        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 300, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(1);
        }
        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 345, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(2);
        }
        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 390, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(3);
        }
        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 435, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(4);
        }

        guiStyle.normal.textColor = pubvar.mycolor6;
        // Shares the skin's label style, so the 30 pt size and no wrap also apply to other labels
        // drawn with that skin style.
        guiStyle3 = GUI.skin.label;
        guiStyle3.fontSize = 30;
        guiStyle3.alignment = TextAnchor.MiddleLeft;
        guiStyle3.wordWrap = false;

        guiStyle.fontSize = 36;
        guiStyle.wordWrap = false;

        // The numbers use guiStyle (36 pt, mycolor6); the option text uses guiStyle3.
        GUI.Label(new Rect(pubvar.deltaW + 35, 300, 20, 40), "1." , guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 300, pubvar.baseW - 170, 40), pubvar.xoopt1, guiStyle3);

        GUI.Label(new Rect(pubvar.deltaW + 35, 345, 20, 40), "2.", guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 345, pubvar.baseW - 170, 40), pubvar.xoopt2, guiStyle3);

        GUI.Label(new Rect(pubvar.deltaW + 35, 390, 20, 40), "3.", guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 390, pubvar.baseW - 170, 40), pubvar.xoopt3, guiStyle3);

        GUI.Label(new Rect(pubvar.deltaW + 35, 435, 20, 40), "4.", guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 435, pubvar.baseW - 170, 40), pubvar.xoopt4, guiStyle3);

        pubvar.rightAndwrong(40, 485, testnum, slot, guiStyle);
        myPubvar.myDrawWin();

        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;
        xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
        // Shown only from item 2 on; xitem is checked again after moveNxtPre before it is lowered
        // and the item reloaded.
        if (pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50), xy1, guiStyle2))
        {
            
            myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
            if (pubvar.xitem > 1) {
                pubvar.xitem--;
                p1test();
            }

        }

        // The last item is mypicknum[testnum] - 1; with 11, item 10 shows StrTable[55] and earlier
        // items StrTable[54].
        xy1 = pubvar.xitem < (pubvar.mypicknum[testnum] - 1) ? pubvar.StrTable[54] : pubvar.StrTable[55];
        // Shown when the following slot already holds an answer or the current item is the last;
        // on the last item a press calls moveNxtPre but does not advance.
        if ((pubvar.mypick.youranswer[slot + 1] != null) || (pubvar.xitem == (pubvar.mypicknum[testnum] - 1)))
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50), xy1, guiStyle2))
            {
                myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);
                if (pubvar.xitem < (pubvar.mypicknum[testnum] - 1))
                {
                    pubvar.xitem++;
                    p1test();
                }
            }

        }
        if (GUI.Button(new Rect(pubvar.deltaW + 779, 625, 200, 50), pubvar.StrTable[0], guiStyle2))
        {
            Application.LoadLevel("anasel");
        }

        pubvar.LowTitle2(guiStyle);
    }

    /// <summary>
    /// Maps the slot through pwid and myopt1num to myopt4num into the dictionary arrays; called
    /// only when xitem changes, so OnGUI reuses the stored strings.
    /// </summary>
    private void p1test ()
    {

        int slot = pubvar.xitem + xitembase;

        pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[slot]];
        pubvar.xoopt1 = pubvar.mydic.engword[pubvar.mypick.myopt1num[slot]];
        pubvar.xoopt2 = pubvar.mydic.engword[pubvar.mypick.myopt2num[slot]];
        pubvar.xoopt3 = pubvar.mydic.engword[pubvar.mypick.myopt3num[slot]];
        pubvar.xoopt4 = pubvar.mydic.engword[pubvar.mypick.myopt4num[slot]];
    }

}
