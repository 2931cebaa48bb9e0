/*
 * Runs one quiz review screen on Unity's immediate-mode GUI, reading and writing the static state
 * held in pubvar. Start finds the first item marked wrong in pubvar.mypick, where item i lives in
 * slot i + xitembase, and p6test copies that item's prompt and four option names into shared
 * pubvar fields. OnGUI redraws every frame from those fields: the prompt, four buttons that play
 * the options' voice clips, a replay button also bound to F10, and Previous/Next buttons that move
 * pubvar.xitem and call p6test again. Sounds go through PlaySingleSound on one AudioSource, and
 * Leave destroys that source and loads the anasel scene.
 */
using UnityEngine;
using System.Collections;


public class anaP6Code : MonoBehaviour
{
    public GUISkin testGUIskin;
    bool allO;
    AudioSource yaudio;
    public Texture2D specIcon;
    public Texture2D p2Texture;
    public Texture2D btn2Texture;
    public string stringOfKeyin;
    public Texture2D btnTexture;
    string soundFile;
    string xy1;

    /// <summary>
    /// Used only to call pubvar's instance methods; the quiz data this screen reads is reached
    /// through pubvar's static fields.
    /// </summary>
    pubvar myPubvar = new pubvar();

    /// <summary>
    /// Indexes the per-test tables such as pubvar.mypicknum; xitembase offsets item numbers into
    /// mypick slots, so item 3 of this test is slot 103.
    /// </summary>
    int testnum = 6;
    int xitembase = 100;
    GUIStyle guiStyle = new GUIStyle(); //guistyle is a variant
    GUIStyle guiStyle2 = new GUIStyle();
    /// <summary>
    /// Passed to moveNxtPre on every Previous or Next click; Start sets it from whether any item is
    /// wrong, and the on-screen toggle can change it.
    /// </summary>
    bool toggleErrOnly = true;           // 是否只顯示錯誤的題目


    void Start()
    {
        // The AddComponent on the next line replaces the reference just fetched, so sounds always
        // play through a newly added AudioSource.
        yaudio = GetComponent<AudioSource>();
        yaudio = (AudioSource)gameObject.AddComponent("AudioSource");

        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();

        pubvar.xitem = 1;
        pubvar.xEnd = false;
        int  i;
        // Items run from 1 to mypicknum[testnum] - 1, and the scan stops at the first whose
        // rightwrong flag is false. Example: with mypicknum[6] = 5, slot 101 right and slot 102
        // wrong, xitem becomes 2.
        for (i = 1; i < pubvar.mypicknum[testnum]; i++)
        {
            if (pubvar.mypick.rightwrong[(i + xitembase)] == false)
            {
                pubvar.xitem = i;
                break;
            }
        }
        // i reaches the count only when no item was wrong, or when the count is 1 and the loop
        // never runs; the screen then starts at item 1 with the error filter off.
        if (i == pubvar.mypicknum[testnum]) allO = true;
        if (allO)
        {
            toggleErrOnly = false;
            pubvar.xitem = 1;
        }
        else
        {
            toggleErrOnly = true;
        }

        // With a count of 1 or less there is no item 1, so no question strings are loaded.
        if (pubvar.xitem < pubvar.mypicknum[testnum])  p6test();


    }

    void OnApplicationQuit()
    {
        // Asks Unity to cancel the quit request so the application keeps running.
        Application.CancelQuit();
    }

    void Update()
    {

    }
    void Awake()
    {

    }
    void OnGUI()
    {
        // slot is fixed once per frame, so after Previous or Next changes xitem below, the rest of
        // this frame still uses the old slot.
        int slot = pubvar.xitem + xitembase;
        // The Rects below are in base layout units; this scales them around pivotPoint, and deltaW
        // shifts them horizontally.
        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
        GUI.skin = testGUIskin;
        GUI.DrawTexture(new Rect(0 + pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(910 + pubvar.deltaW, 70, 60, 60), specIcon);

        // ------------- title and subtitle

        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.fontSize = 24;
        guiStyle.normal.textColor = pubvar.myBlue;
        GUI.Label(new Rect(250 + pubvar.deltaW, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
        guiStyle.fontSize = 20;
        guiStyle.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(330 + pubvar.deltaW, 105, 550, 40), pubvar.testTitles[6], guiStyle);

        if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 200, 60, 40), btn2Texture, testGUIskin.customStyles[1]))
        {
            myPubvar.ResetAllmyWin(0);
        }
        pubvar.TheXitem(40, 560, guiStyle);

        // ------------- toggle --------
        toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2 + 30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);
        // ------------  button 2 -----------
        guiStyle2 = GUI.skin.button; guiStyle2.fontSize = 32;
        // guiStyle2 is the skin's own button style object (GUIStyle is a class), so these settings
        // change that style for every later button drawn with it.
        guiStyle2.alignment = TextAnchor.MiddleCenter;

        Event e = Event.current;
        // F10 replays the prompt's voice just like the button; fn1 is indexed through the item's
        // pwid entry, not by slot.
        if (GUI.Button(new Rect(pubvar.deltaW + 534, 625, 200, 50), btnTexture, guiStyle2) || (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10))
        {
            soundFile = pubvar.mydialog.fn1[pubvar.mypick.pwid[slot]];
            StartCoroutine(PlaySingleSound(soundFile));
        }
        guiStyle.fontSize = 36;
        guiStyle.normal.textColor = pubvar.mycolor3;
        guiStyle.alignment = TextAnchor.UpperLeft;
        GUI.Label(new Rect(40 + pubvar.deltaW, 160, pubvar.baseW - 200, 100), pubvar.xtarget, guiStyle);
        guiStyle.normal.textColor = pubvar.mycolor6;         // black    
        guiStyle.fontSize = 36;
        guiStyle.wordWrap = false;

        GUI.Label(new Rect(35 + pubvar.deltaW, 300, 20, 40), "1.", guiStyle);
        // Each option button plays the voice resource named by that option, as loaded by p6test.
        if (GUI.Button(new Rect(65 + pubvar.deltaW, 300, pubvar.baseW - 170, 40), btnTexture))
        {
            soundFile = pubvar.xoopt1;
            StartCoroutine(PlaySingleSound(soundFile));
        }
        GUI.Label(new Rect(35 + pubvar.deltaW, 345, 20, 40), "2.", guiStyle);
        if (GUI.Button(new Rect(65 + pubvar.deltaW, 345, pubvar.baseW - 170, 40), btnTexture))
        {
            soundFile = pubvar.xoopt2;
            StartCoroutine(PlaySingleSound(soundFile));
        }
        GUI.Label(new Rect(35 + pubvar.deltaW, 390, 20, 40), "3.", guiStyle);
        if (GUI.Button(new Rect(65 + pubvar.deltaW, 390, pubvar.baseW - 170, 40), btnTexture))
        {
            soundFile = pubvar.xoopt3;
            StartCoroutine(PlaySingleSound(soundFile));
        }
        GUI.Label(new Rect(35 + pubvar.deltaW, 435, 20, 40), "4.", guiStyle);
        if (GUI.Button(new Rect(65 + pubvar.deltaW, 435, pubvar.baseW - 170, 40), btnTexture))
        {
            soundFile = pubvar.xoopt4;
            StartCoroutine(PlaySingleSound(soundFile));
        }

        pubvar.rightAndwrong(40, 490, testnum, slot, guiStyle);

        myPubvar.myDrawWin();

        // ------------  button -----------
        guiStyle2 = GUI.skin.button; guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;
        // Inside the branch below xitem is above 1, so the button always shows StrTable[52].
        xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53]; // Previoius : Not allowed
        if (pubvar.xitem > 1)
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50), xy1, guiStyle2))
            {
                myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
                // After moveNxtPre, xitem is decremented only while still above 1, so this step
                // never takes it below item 1; p6test then reloads the shown strings.
                if (pubvar.xitem > 1) { pubvar.xitem--; p6test(); }
            }
        }
        xy1 = pubvar.xitem < (pubvar.mypicknum[testnum] - 1) ? pubvar.StrTable[54] : pubvar.StrTable[55];         // Next : End
        // Next appears once the following slot has an answer recorded, or on the last item, where
        // it reads StrTable[55]. Example: with a count of 5, item 4 is the last.
        if ((pubvar.mypick.youranswer[slot + 1] != null) || (pubvar.xitem == (pubvar.mypicknum[testnum] - 1)))          // End 
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50), xy1, guiStyle2))
            {
                myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);
                // On the last item the click still calls moveNxtPre, but xitem does not advance.
                if (pubvar.xitem < pubvar.mypicknum[testnum] - 1) { pubvar.xitem++; p6test(); }
            }
        }
        if (GUI.Button(new Rect(pubvar.deltaW + 779, 625, 200, 50), pubvar.StrTable[0], guiStyle2)) // Leave
        {
            Destroy(yaudio);
            Application.LoadLevel("anasel");
        }

        pubvar.LowTitle2(guiStyle);

    } // end of ongui

    /// <summary>
    /// Copies the current item into the shared fields OnGUI shows and plays: the prompt comes from
    /// mydialog.engword1 through the item's pwid index, and the four option names come straight
    /// from the slot.
    /// </summary>
    void p6test()
    {
        int slot = pubvar.xitem + xitembase;
        pubvar.xtarget = pubvar.mydialog.engword1[pubvar.mypick.pwid[slot]];
        pubvar.xoopt1 = pubvar.mypick.myopt1[slot];
        pubvar.xoopt2 = pubvar.mypick.myopt2[slot];
        pubvar.xoopt3 = pubvar.mypick.myopt3[slot];
        pubvar.xoopt4 = pubvar.mypick.myopt4[slot];
    }

    /// <summary>
    /// Loads a clip from Resources under voices/ and plays it on the single AudioSource. A new call
    /// swaps the clip, which cuts off any sound still playing. The coroutine then only waits out
    /// the clip's length.
    /// </summary>
    IEnumerator PlaySingleSound(string ysoundFile)
    {
        yaudio.clip = (AudioClip)Resources.Load("voices/" + ysoundFile);
        yaudio.Play();
        yield return new WaitForSeconds(yaudio.clip.length);
    }

}
