/*
 * Shows an agreement screen with a title, three numbered paragraphs from pubvar.StrTable and one
 * toggle that reveals the continue button. Continuing starts a coroutine that posts the user's
 * email to pubvar.SetUserAgreeURL, then loads ConfirmScene when pubvar.xmode is 2 and
 * selecttestScene otherwise. A second button returns to MainScene at any time. Styles are set up
 * once in Start, while OnGUI changes only guiStyle's size and alignment.
 */
using UnityEngine;
using System.Collections;

public class UserAgree : MonoBehaviour
{
    public GUISkin testGUIskin;
    public Texture2D specIcon;
    public Texture2D p2Texture;

    private pubvar myPubvar = new pubvar();
    private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiSty2 = new GUIStyle();
    private GUIStyle guiSty3 = new GUIStyle();
    private bool mychkbox;

    // Use this for initialization
    void Start()
    {
        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();

        mychkbox = false;

        // Set here once; OnGUI never touches these fields again, so they hold for every frame.
        guiStyle.wordWrap = false;
        guiStyle.normal.textColor = pubvar.myBlue;

        guiSty2.fontSize = 20;
        // Word wrap lets the long paragraph labels break inside their 900-wide boxes.
        guiSty2.wordWrap = true;
        guiSty2.normal.textColor = pubvar.myBlue;

        // OnGUI reassigns guiSty3 to the skin's button style every frame, so buttons are drawn
        // with that style rather than this object.
        guiSty3.fontSize = 32;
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
        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
        GUI.skin = testGUIskin;

        // Shares the skin's button style object rather than copying it.
        guiSty3 = GUI.skin.button;

        GUI.DrawTexture(new Rect(pubvar.deltaW + 0, 0, pubvar.baseW, pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);

        guiStyle.alignment = TextAnchor.UpperCenter;
        guiStyle.fontSize = 24;
        GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);

        //line1
        guiStyle.alignment = TextAnchor.MiddleLeft;
        guiStyle.fontSize = 30;
        GUI.Label(new Rect(pubvar.deltaW + 430, 105, 550, 40), pubvar.StrTable[187], guiStyle);

        //line2
        GUI.Label(new Rect(pubvar.deltaW + 40, 160, 40, 30), pubvar.StrTable[189], guiSty2);
        // The boxes on the right are 80 or 100 high so wrapped paragraphs have room for several
        // lines; the numbers sit in 40-wide boxes to their left.
        GUI.Label(new Rect(pubvar.deltaW + 80, 160, 900, 80), pubvar.StrTable[192], guiSty2);

        //line3
        GUI.Label(new Rect(pubvar.deltaW + 40, 250, 40, 30), pubvar.StrTable[190], guiSty2);
        GUI.Label(new Rect(pubvar.deltaW + 80, 250, 900, 100), pubvar.StrTable[193], guiSty2);

        //line4
        GUI.Label(new Rect(pubvar.deltaW + 40, 380, 40, 30), pubvar.StrTable[191], guiSty2);
        GUI.Label(new Rect(pubvar.deltaW + 80, 380, 900, 100), pubvar.StrTable[194], guiSty2);

        //line5
        mychkbox = GUI.Toggle(new Rect(pubvar.deltaW + 80, 530, 40, 40), mychkbox, pubvar.StrTable[188], testGUIskin.customStyles[0]);


        if (mychkbox)
        {
            if (GUI.Button(new Rect(pubvar.deltaW + 208, 625, 200, 50), pubvar.StrTable[32], guiSty3))
            {
                // The request is started without waiting for its result before the scene change
                // below.
                StartCoroutine(SetUserAgreeSub());
                // xmode 2 goes on to ConfirmScene; any other value skips it and goes to test
                // selection.
                if (pubvar.xmode == 2)
                {
                    Application.LoadLevel("ConfirmScene");
                }
                else
                {
                    Application.LoadLevel("selecttestScene");
                }
            }
        }

        if (GUI.Button(new Rect(pubvar.deltaW + 616, 625, 200, 50), pubvar.StrTable[0], guiSty3))
        {
            Application.LoadLevel("MainScene");
        }

        pubvar.LowTitle2(guiStyle);
    }

    IEnumerator SetUserAgreeSub()
    {
        WWWForm form = new WWWForm();
        // Sends only the email field.
        form.AddField("email", pubvar.stringOfEmail);

        WWW www = new WWW(pubvar.SetUserAgreeURL, form);
        // Suspends until the request finishes; the response is not read.
        yield return www;
    }
}
