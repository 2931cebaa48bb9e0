/*
 * Draws a confirmation screen in immediate-mode GUI, scaled around the shared pivot, with a title,
 * instruction lines from pubvar.StrTable and a summary of the user's last scores. Start records
 * the screen width, adjusts the scale and starts a coroutine from FinalScoreCode, while OnGUI
 * rebuilds the score text every frame from pubvar.LastScrt1 to LastScrt8. Both toggles must be
 * checked before the buttons appear that start a test or, when pubvar.anaFlag is set, go to
 * analysis. Starting a test clears pubvar.oxs first. A separate button opens
 * pubvar.serverBaseAddr.
 */
using UnityEngine;

public class ReConfirm : MonoBehaviour
{
    public GUISkin testGUIskin;
    public Texture2D specIcon;
    public Texture2D p2Texture;

    /// <summary>
    /// Used here only for AdjScale; the layout values read in OnGUI are static members of pubvar.
    /// </summary>
    private pubvar myPubvar = new pubvar();
    private FinalScoreCode myFinalScore = new FinalScoreCode();
    private string LastScoreStr;

    private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiSty2 = new GUIStyle();
    private GUIStyle guiSty3 = new GUIStyle();

    private bool mychkbox;
    private bool mychkbox2;

    // Use this for initialization
    void Start()
    {
        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();

        mychkbox = false;
        mychkbox2 = false;

        // The coroutine is started but not waited on, so OnGUI may draw several frames before the
        // score fields it reads have been updated.
        StartCoroutine(myFinalScore.getLastScore());
    }

    void OnApplicationQuit()
    {
        // Cancels the quit request, so a normal quit does not close the application from this
        // scene.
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
        // Scaling is applied before anything is drawn, so every Rect below is in base layout
        // units, shifted horizontally by pubvar.deltaW.
        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
        GUI.skin = testGUIskin;

        GUI.DrawTexture(new Rect(pubvar.deltaW + 0, 0, pubvar.baseW, pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);

        // guiStyle is one object reused for every label, so each label must set the fields it
        // relies on before drawing, and later labels inherit whatever was set last.
        guiStyle.alignment = TextAnchor.UpperCenter;
        guiStyle.fontSize = 24;
        guiStyle.wordWrap = false;
        guiStyle.normal.textColor = pubvar.myBlue;
        GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);

        //line1
        guiStyle.alignment = TextAnchor.MiddleLeft;
        guiStyle.fontSize = 30;
        guiSty2.fontSize = 20;
        guiSty2.normal.textColor = Color.red;
        GUI.Label(new Rect(pubvar.deltaW + 400, 105, 550, 40), pubvar.StrTable[178], guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 40, 155, 550, 40), pubvar.StrTable[179], guiStyle);
        //line2

        if (pubvar.LastScrt1 == -2)
        { // not logged in
            // LastScrt1 doubles as a status code: -2 and -1 select a message instead of scores.
            LastScoreStr = pubvar.StrTable[15];
        } else if(pubvar.LastScrt1 == -1) {  // logged in but not has inspec
            LastScoreStr = pubvar.StrTable[186];
        }
        else
        { // logged in and has inspec with data
            // Builds eight labelled scores, then their total after StrTable[63], then LastScrSpt;
            // with every score at 10 the total shown is 80.
            LastScoreStr = pubvar.StrTable[121] + "1=" + pubvar.LastScrt1.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "2=" + pubvar.LastScrt2.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "3=" + pubvar.LastScrt3.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "4=" + pubvar.LastScrt4.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "5=" + pubvar.LastScrt5.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "6=" + pubvar.LastScrt6.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "7=" + pubvar.LastScrt7.ToString() + ", ";
            LastScoreStr = LastScoreStr + pubvar.StrTable[121] + "8=" + pubvar.LastScrt8.ToString();
            LastScoreStr = LastScoreStr + pubvar.StrTable[63] + (pubvar.LastScrt1+pubvar.LastScrt2+pubvar.LastScrt3+
                pubvar.LastScrt4+pubvar.LastScrt5+pubvar.LastScrt6+pubvar.LastScrt7+pubvar.LastScrt8).ToString() + ", ";
            // Newlines in StrTable[64] become spaces so the summary stays on one line, since
            // guiStyle has word wrap off.
            LastScoreStr = LastScoreStr + pubvar.StrTable[64].Replace("\n", " ") + pubvar.LastScrSpt;
            
        }
        guiStyle.fontSize = 20;
        GUI.Label(new Rect(pubvar.deltaW + 40, 215, 550, 40), LastScoreStr, guiStyle);

        //line3
        guiStyle.fontSize = 30;
        // Drawn with guiSty2 (20 pt, red), so the 30 pt size just set on guiStyle does not affect
        // this label.
        GUI.Label(new Rect(pubvar.deltaW + 40, 290, 550, 40), pubvar.StrTable[180], guiSty2);
        // The toggle returns its new state each frame; storing it back in the field keeps the
        // check across OnGUI calls.
        mychkbox = GUI.Toggle(new Rect(pubvar.deltaW + 40, 320, 40, 40), mychkbox, pubvar.StrTable[181], testGUIskin.customStyles[0]);

        //line4
        GUI.Label(new Rect(pubvar.deltaW + 40, 380, 550, 40), pubvar.StrTable[182], guiStyle);
        //line5
        GUI.Label(new Rect(pubvar.deltaW + 40, 440, 550, 40), pubvar.StrTable[183], guiSty2);
        //line6
        mychkbox2 = GUI.Toggle(new Rect(pubvar.deltaW + 40, 520, 40, 40), mychkbox2, pubvar.StrTable[184], testGUIskin.customStyles[0]);


        // GUIStyle is a reference type, so this shares the skin's button style, and the 32 pt size
        // applies to that style object itself.
        guiSty3 = GUI.skin.button;
        guiSty3.fontSize = 32;
        // The action buttons exist only while both toggles are checked; unchecking either removes
        // them on the next frame.
        if (mychkbox && mychkbox2)
        {
            if (pubvar.anaFlag)
            {
                if (GUI.Button(new Rect(pubvar.deltaW + 280, 625, 200, 50), pubvar.StrTable[66], guiSty3))
                {
                    Application.LoadLevel("anasel");
                }
            }
            if (GUI.Button(new Rect(pubvar.deltaW + 40, 625, 200, 50), pubvar.StrTable[0], guiSty3))
            {
                // Clears indices 0 through 8, nine entries, in each of rows 0 to 2 of pubvar.oxs
                // before the test selection scene loads.
                for (int i = 0; i <= 8; i++)
                {
                    pubvar.oxs[0, i] = 0;
                    pubvar.oxs[1, i] = 0;
                    pubvar.oxs[2, i] = 0;
                }
                Application.LoadLevel("selecttestScene");
            }
            
        }
        //go to official site
        if (GUI.Button(new Rect(pubvar.deltaW + 520, 625, 400, 50), pubvar.StrTable[185], guiSty3))
        {
            Application.OpenURL(pubvar.serverBaseAddr);
        }

        // Receives guiStyle as the lines above left it: 30 pt, middle-left, in pubvar.myBlue.
        pubvar.LowTitle2(guiStyle);
    }
}
