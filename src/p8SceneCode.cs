/*
 * Runs one timed spelling test. Each item shows the chnword entry as the question, can play its
 * voice clip up to twice, and expects the matching engword entry to be typed. Start resets this
 * test's shared counters, loads the first item and sets the time limit. Update ends the test when
 * the timer runs out, and OnGUI draws each frame and takes the typed answer. modifyoxs scores each
 * answer into the shared pubvar state, records it in a pick slot and loads the next item, ending
 * the test when GenItems reports none left.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic; // Dictionary etc
using System.Linq; // OrderBy and delegates

// 8 Voice to Term

public class p8SceneCode : MonoBehaviour
{    
	/// <summary>
	/// Column index into the shared per-test arrays oxs, timeLimit and testTitles.
	/// </summary>
	private int testnum = 8;
    /// <summary>
    /// Offset into the mypick arrays: an item's slot is xitem plus 140, so xitem 1 is stored at
    /// slot 141.
    /// </summary>
    private int xitembase = 140;
    private pubvar myPubvar = new pubvar();
    private HHFtimer myTimer = new HHFtimer();
    /// <summary>
    /// Plays of the current item's clip; p8test resets it, and the play button disappears once it
    /// reaches 2.
    /// </summary>
    private int timesofvoice;
    private AudioSource yaudio;
    
    public Texture2D specIcon;
    public Texture2D p2Texture;
    public Texture2D t1Icon;
    public Texture2D btn2Texture;
    private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiStyle2 = new GUIStyle();
    public GUISkin testGUIskin;
    public string stringOfKeyin;
    public Texture2D btnTexture;
    private GUIStyle guiStyle4 = new GUIStyle();		
    private string xy1;
    private string xy2;
    private string xy3;

	// Use this for initialization
	void Start () 
    {
        yaudio = GetComponent<AudioSource>();
        // This replaces the component fetched on the line above, so playback and the later Destroy
        // use the added AudioSource.
        yaudio = gameObject.AddComponent<AudioSource>();
        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();
        if (pubvar.xmode == 2) 
		    pubvar.PreventRemoteControl();
        pubvar.xitem = 0;
        // Row 0 counts right answers and row 1 wrong answers for this test, as modifyoxs
        // increments them; row 2 is cleared as well.
        pubvar.oxs[0,testnum] = 0;
        pubvar.oxs[1,testnum] = 0;
        pubvar.oxs[2,testnum] = 0;
        
        pubvar.xEnd = false;
        // A true result means a new item is ready in myoptions, which p8test then loads.
        if ( myPubvar.GenItems(false, testnum))
             p8test();
        pubvar.timeRemaining = pubvar.timeLimit[testnum]; 
        pubvar.MyMsgBox = true;
        
        guiStyle4.normal.background = pubvar.aa1;
        guiStyle4.hover.background = pubvar.aa2;
        guiStyle4.active.background = pubvar.aa3;
	}
    
    void OnApplicationQuit(){ // work well with IOS
        Application.CancelQuit();
    }
    
	// Update is called once per frame
	void Update () 
    {
        if (!pubvar.xEnd) {
            // Setting xEnd first keeps the timer from being checked again, so EndofTestX runs once
            // per test.
            if (myTimer.TestXOver()) {
                pubvar.xEnd = true;
                myPubvar.EndofTestX(testnum);
            }
        }
            
	}
    
    void Awake() {
        
    }
    
    void OnGUI ()
	{
        GUIUtility.ScaleAroundPivot(pubvar.scale,pubvar.pivotPoint);
        GUI.skin = testGUIskin; 
        
        GUI.DrawTexture(new Rect(pubvar.deltaW,0.0f,pubvar.baseW,pubvar.baseH), p2Texture );
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910,70,60,60), specIcon );

        guiStyle.richText = true;
        guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24; 
        guiStyle.normal.textColor = pubvar.myBlue; 
        GUI.Label( new Rect(pubvar.deltaW+250,55,600,40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
        GUI.DrawTexture(new Rect(pubvar.deltaW+300,105,40,40), t1Icon );
        guiStyle.fontSize = 20;
        guiStyle.alignment = TextAnchor.MiddleLeft; 
        GUI.Label( new Rect(pubvar.deltaW+350,105,550,40), pubvar.testTitles[testnum], guiStyle);             
        guiStyle.fontSize = 22;
        guiStyle.richText = true;
        if (pubvar.xitem ==1)   
            GUI.Label( new Rect(pubvar.deltaW+40,450,900,100), pubvar.StrTable[158] + pubvar.StrTable[153], guiStyle);
        Event e = Event.current;
        // Both the button and F10 count toward the limit of two plays per item.
        if (timesofvoice < 2) {
            if (GUI.Button(new Rect( pubvar.deltaW+718,625,200,50), btnTexture) || (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 ) ) { // F10
            StartCoroutine( PlaySingleSound(0));
            timesofvoice ++ ;   
            }     
        }
        guiStyle.wordWrap = true;
        guiStyle.normal.textColor = pubvar.mycolor2;
        guiStyle.alignment = TextAnchor.UpperLeft;
        guiStyle.fontSize = 32;
        GUI.Label( new Rect(pubvar.deltaW+40,160,pubvar.baseW-200,36), "Question:", guiStyle);
        guiStyle.normal.textColor = pubvar.mycolor6; 
        guiStyle.fontSize = 32;
        GUI.Label( new Rect(pubvar.deltaW+40,202,pubvar.baseW-200,200), pubvar.xtarget, guiStyle);
        guiStyle.wordWrap = false;
        guiStyle.alignment = TextAnchor.MiddleLeft;
        if(GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-105,160,60,40), btn2Texture, testGUIskin.customStyles[1])) {
            myPubvar.ResetAllmyWin(0);
        }
        guiStyle.fontSize = 32;
		guiStyle.normal.textColor = pubvar.mycolor6; 
        // Shows the typed length against the expected answer's length, so typing "app" when the
        // answer is "apple" shows 3/5.
        xy3 = pubvar.StrTable[35] + stringOfKeyin.Length  + "/" + pubvar.xoopt1.Length + ")";
        GUI.Label( new Rect(pubvar.deltaW+40,330,pubvar.baseW,32), xy3, guiStyle);	
        GUI.Label( new Rect(pubvar.deltaW+730,330,100,32), pubvar.StrTable[1] + myTimer.timeStr(pubvar.timeRemaining), guiStyle);	
        guiStyle4 = GUI.skin.textField;
        guiStyle4.fontSize = 50;
        guiStyle4.alignment = TextAnchor.MiddleLeft;
        guiStyle4.hover.textColor = pubvar.mycolor6; 
        // The field's background switches from aa1 to aa2 as soon as anything is typed.
        if (stringOfKeyin == string.Empty){
            guiStyle4.normal.background = pubvar.aa1;
        } else {
            guiStyle4.normal.background = pubvar.aa2;
        }
        if (!pubvar.xEnd){
            stringOfKeyin = GUI.TextField(new Rect(pubvar.deltaW+30,370,pubvar.baseW-60,70), stringOfKeyin, guiStyle4);
            // Any event with Command or Control held clears the input, so shortcuts such as paste
            // cannot fill the answer.
            if (Event.current.command || Event.current.control)
                stringOfKeyin = string.Empty; 
        }
        
        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;
        if (!pubvar.xEnd){
            // Return is matched on keyCode without checking the event type, so any Return event
            // submits; empty input is not scored but is still cleared.
            if (GUI.Button (new Rect(pubvar.deltaW+412,625,200,50), pubvar.StrTable[36], guiStyle2) || e.keyCode == KeyCode.Return){
                if (stringOfKeyin != string.Empty && !pubvar.xEnd)  
                    modifyoxs(testnum, 1, stringOfKeyin);
                stringOfKeyin = string.Empty; 
            }
        } 
        myPubvar.showRightWrong(600,550,testnum,guiStyle);
        xy2 = myPubvar.CngBtnTxt(testnum);
        if (GUI.Button (new Rect(pubvar.deltaW+106,625,200,50), xy2, guiStyle2)){
            // While the test is running, the first press raises the yes/no dialog, and
            // JmpNxtTstScn is called either way.
            if (!pubvar.xEnd && !pubvar.MyYNdiag) {
                pubvar.MyYNdiag = true;
            }
            myPubvar.JmpNxtTstScn(testnum, guiStyle2);
        }
        if (!pubvar.xEnd && pubvar.MyYNdiag) {
            pubvar.myMsg = pubvar.StrTable[155];
            myPubvar.myDrawYNWin();
        }
        // A confirmed yes removes the audio source before leaving the test scene.
        if (pubvar.MyYesBtn) {
            Destroy(yaudio);
            myPubvar.JmpNxtTstScn(testnum, guiStyle2);
        }
        pubvar.LowTitle2(guiStyle);
	}
          
    // show the Chinese word as the question; the English word is the expected answer
    private void p8test()
    {
        timesofvoice = 0;
        // myoptions[0] is the dictionary index of the asked word, and myoptions[1] is stored
        // alongside it as myopt1num.
        pubvar.xtarget = pubvar.mydic.chnword[pubvar.myoptions[0]];
        pubvar.xoopt1 = pubvar.mydic.engword[pubvar.myoptions[0]];
        int slot = pubvar.xitem + xitembase;
        pubvar.mypick.tx[slot] = testnum;
        pubvar.mypick.pwid[slot] = pubvar.myoptions[0];
        pubvar.mypick.myopt1num[slot] = pubvar.myoptions[1];
        pubvar.mypick.myopt1[slot] = pubvar.xoopt1;
        myPubvar.myCloseWin();
    } 
    
    private void modifyoxs(int tt, int x1, string y1)
	{ 
        int slot = pubvar.xitem + xitembase;
        // Ends any PlaySingleSound coroutine still waiting for its clip length before the next
        // item loads.
        StopAllCoroutines(); // to stop sound if sound not finish yet   
        // This is an exact, case-sensitive string comparison, so "Apple" is marked wrong when
        // engword holds "apple".
        if (pubvar.mydic.engword[pubvar.myoptions[0]] == y1){
			pubvar.oxs[0,tt]++;
			pubvar.mypick.rightwrong[slot] = true;
		} else {
			pubvar.oxs[1,tt]++;
			pubvar.mypick.rightwrong[slot] = false;
		} 
        pubvar.mypick.youranswer[slot] = y1;           
        // If no item remains, the test ends here instead of waiting for the timer.
        if ( myPubvar.GenItems(false, testnum))
                p8test();
            else {
                pubvar.xEnd = true;
                myPubvar.EndofTestX(tt);
           
            }
	}  
    
    IEnumerator PlaySingleSound(int whx) 
	{
	    // whx picks which myoptions entry to voice, and only 0 is passed. The clip is loaded by
	    // name from the Resources voices folder.
	    string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]]; // engfile;
	    yaudio.clip = (AudioClip) Resources.Load("voices/" + soundFile);
	    yaudio.Play();
	    // The coroutine stays alive for the clip's length, so StopAllCoroutines in modifyoxs can
	    // end it early.
	    yield return new WaitForSeconds(yaudio.clip.length);
	} // PlaySinglesound
    
}
