/*
 * Runs a quiz review screen in the same shape as anaP6Code. Start finds the first item whose
 * pubvar.mypick.rightwrong flag is false, with item i in slot i + 120, and p7test loads that
 * item's text into shared pubvar fields. OnGUI draws the item's Chinese sentence at a size from
 * dynamicfontsize, and a replay button also bound to F10 that plays the entry's voice from
 * pubvar.mydic. It also draws the result area from rightAndwrong and the Previous, Next and Leave
 * buttons. There are no option buttons; the entry's English word goes into pubvar.xoopt1.
 */
using UnityEngine;
using System.Collections;

public class anaP7Code : MonoBehaviour
{
    private static AudioClip mySound;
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

    pubvar myPubvar = new pubvar();

    /// <summary>
    /// Item i of this test lives in slot 120 + i of the shared mypick arrays, so item 1 is slot
    /// 121.
    /// </summary>
    int testnum = 7;
    int xitembase = 120;
    GUIStyle guiStyle = new GUIStyle(); //guistyle is a variant 
    GUIStyle guiStyle2 = new GUIStyle();
    GUIStyle guiStyle4 = new GUIStyle();

    bool toggleErrOnly = true;           // 是否只顯示錯誤的題目


    void Start()
    {
        // The next line overwrites this reference with a newly added AudioSource, which all
        // playback then uses.
        yaudio = GetComponent<AudioSource>();
        yaudio = (AudioSource)gameObject.AddComponent("AudioSource");

        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();

        pubvar.xitem = 1;
        pubvar.xEnd = false;
        int  i;
        // Stops at the first item marked wrong; if none is, i ends equal to the count, and the
        // screen starts at item 1 with the filter off.
        for (i = 1; i < pubvar.mypicknum[testnum]; i++)
        {
            if (pubvar.mypick.rightwrong[(i + xitembase)] == false)
            {
                pubvar.xitem = i;
                break;
            }
        }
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

        // With a count of 1 or less there is no item 1 to load.
        if (pubvar.xitem < pubvar.mypicknum[testnum])  p7test();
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
        // Fixed for the whole frame; a Previous or Next click below shows the new item only from
        // the next frame.
        int slot = pubvar.xitem + xitembase;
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
        GUI.Label(new Rect(330 + pubvar.deltaW, 105, 550, 40), pubvar.testTitles[7], guiStyle);
        pubvar.TheXitem(40, 560, guiStyle);

        guiStyle.fontSize = 30;
        guiStyle.alignment = TextAnchor.MiddleCenter;
 
        // ------------- toggle --------
        guiStyle4 = GUI.skin.toggle; guiStyle4.fontSize = 32; guiStyle4.alignment = TextAnchor.MiddleLeft;
        // The toggle's value is what moveNxtPre receives on the next Previous or Next click.
        toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2, 560, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);

        // This is the skin's own button style object, so font size 32 set here still holds for the
        // navigation buttons below, which set only the alignment.
        guiStyle2 = GUI.skin.button; guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;
        Event e = Event.current;
        if (GUI.Button(new Rect(pubvar.deltaW + 534, 625, 200, 50), btnTexture, guiStyle2) || (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10))
        {
            // The voice file name comes from mydic.fn at the item's pwid index; F10 triggers the
            // same playback.
            soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[slot]];
            StartCoroutine(PlaySingleSound(soundFile));
        }

        guiStyle.normal.textColor = pubvar.mycolor3;
        // The font size depends on the sentence text, via dynamicfontsize.
        guiStyle.fontSize = pubvar.dynamicfontsize(pubvar.xtarget);
        guiStyle.alignment = TextAnchor.UpperLeft;
        GUI.Label(new Rect(40 + pubvar.deltaW, 153, pubvar.baseW - 65, 300), pubvar.xtarget, guiStyle);
        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.normal.textColor = pubvar.mycolor6;         // black                 
 
        pubvar.rightAndwrong(40, 300, testnum, slot, guiStyle);

        // ------------  button -----------
        guiStyle2 = GUI.skin.button; 
        guiStyle2.alignment = TextAnchor.MiddleCenter;
        // Inside the branch below xitem is above 1, so the button always reads StrTable[52].
        xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53]; // Previoius : Not allowed
        if (pubvar.xitem > 1)
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50), xy1, guiStyle2))
            {
                myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
                // This step decrements only while xitem is above 1 and then reloads the item text
                // with p7test.
                if (pubvar.xitem > 1) { pubvar.xitem--; p7test(); }                        
            }
        }
        xy1 = pubvar.xitem < (pubvar.mypicknum[testnum] - 1) ? pubvar.StrTable[54] : pubvar.StrTable[55];         // Next : End
        // Next is shown once the following slot holds an answer, or on the last item (count - 1),
        // where it reads StrTable[55].
        if ((pubvar.mypick.youranswer[slot + 1] != null) || (pubvar.xitem == (pubvar.mypicknum[testnum] - 1)))          // End 
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50), xy1, guiStyle2))
            {
                myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);                  
                // On the last item the click still calls moveNxtPre, but xitem stays where it is.
                if (pubvar.xitem < pubvar.mypicknum[testnum] - 1) { pubvar.xitem++; p7test(); }                        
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
    /// Both strings are read from mydic at the slot's pwid index: the sentence becomes the prompt
    /// drawn by OnGUI, and the English word goes into xoopt1.
    /// </summary>
    void p7test()
    {
        int slot = pubvar.xitem + xitembase;
        pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[slot]];    // 中文題目句子
        pubvar.xoopt1 = pubvar.mydic.engword[pubvar.mypick.pwid[slot]];
    }

    /// <summary>
    /// Loads voices/ plus the name from Resources and plays it on the single AudioSource, cutting
    /// off any clip still playing; the coroutine then just waits the clip's length.
    /// </summary>
    IEnumerator PlaySingleSound(string ysoundFile)
    {
        yaudio.clip = (AudioClip)Resources.Load("voices/" + ysoundFile);
        yaudio.Play();
        yield return new WaitForSeconds(yaudio.clip.length);
    }
}
