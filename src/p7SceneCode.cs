/*
 * Runs a timed typing test: each item sets a chnword entry as pubvar.xtarget and plays the item's
 * fn clip, and the player types the matching engword entry into a text field and submits it by
 * button or Return. Start resets test 7's counters and loads the first item through GenItems and
 * p7test. modifyoxs scores the typed text, records it, and then loads the next item or ends the
 * test. The timer check in Update and the bottom button with its yes/no confirmation work as in
 * the listening test.
 */
using UnityEngine;
using System.Collections;

public class p7SceneCode : MonoBehaviour {
	private AudioSource yaudio;
	private pubvar myPubvar = new pubvar ();
	private HHFtimer myTimer = new HHFtimer();
	private int testnum = 7;
	public Texture2D specIcon,p2Texture,btn2Texture;
	public GUISkin testGUIskin;
	private GUIStyle guiStyle = new GUIStyle (); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle ();
	private GUIStyle guiStyle4 = new GUIStyle ();
	public string stringOfKeyin;
	public Texture2D btnTexture;	
	private string xy1,xy2,xy3;
	private int xitembase=120;
//----------------------------------------------------------
	void Start () {
	yaudio  = GetComponent<AudioSource>();	
	// The component found here is replaced at once by a newly added AudioSource, which plays every
	// clip in this scene.
	yaudio=(AudioSource)gameObject.AddComponent  ( "AudioSource" );
	pubvar.myScreenW=Screen.width;
	myPubvar.AdjScale();
		if (pubvar.xmode == 2) {
		pubvar.PreventRemoteControl ();
		}
	pubvar.xitem=0;
	pubvar.oxs[0,testnum]=0;
	pubvar.oxs[1,testnum]=0;
	pubvar.oxs[2,testnum]=0;
	pubvar.xEnd=false;
		// Items come from GenItems with false, and modifyoxs passes the same flag for each later
		// item.
		if(myPubvar.GenItems(false, testnum)) p7test(); 
	pubvar.timeRemaining=pubvar.timeLimit[testnum];
	pubvar.MyMsgBox=true;
	// OnGUI points guiStyle4 at the skin's text field style, and its normal background is then set
	// there on each call.
	guiStyle4.normal.background=pubvar.aa1; 
	guiStyle4.hover.background=pubvar.aa2; 
	guiStyle4.active.background=pubvar.aa3;		
	}
	
	void OnApplicationQuit() 
	{
	Application.CancelQuit();
	}
	
	void Update () { if (!pubvar.xEnd && myTimer.TestXOver() ) { pubvar.xEnd=true;myPubvar.EndofTestX(testnum);}}
	void Awake() {}
	void OnGUI() {		
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);	
		GUI.skin=testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0,pubvar.baseW,pubvar.baseH), p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70,60,60), specIcon);
		guiStyle.richText=true;
		guiStyle.alignment = TextAnchor.MiddleCenter; 
		guiStyle.fontSize=24;
		guiStyle.normal.textColor=pubvar.myBlue; 
		GUI.Label(new Rect (pubvar.deltaW+250,55,600,40), pubvar.myTitle+pubvar.StrTable[57], guiStyle);  
		guiStyle.fontSize=20;
		guiStyle.alignment = TextAnchor.MiddleLeft; 
		GUI.Label(new Rect (pubvar.deltaW+350,105,550,40), pubvar.testTitles[7], guiStyle);  
		guiStyle.fontSize=22;guiStyle.richText=true;
		// The StrTable[158] note shows only while xitem is 1.
		if (pubvar.xitem==1) {
		GUI.Label(new Rect (pubvar.deltaW+40, 450,900,100), pubvar.StrTable[158], guiStyle);
     	}
		Event e = Event.current;
		if ( GUI.Button(new Rect(pubvar.deltaW + 100, 202,300,80), btnTexture) || 
     	 (e.type == EventType.keyDown && e.keyCode == KeyCode.F10) ) {StartCoroutine (PlaySingleSound (0));}
		guiStyle.wordWrap=true;
		guiStyle.normal.textColor=pubvar.mycolor2; 
  		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.fontSize=32;
		GUI.Label(new Rect (pubvar.deltaW + 40, 160,pubvar.baseW-200,36),  "Question:", guiStyle); 	
  		guiStyle.wordWrap=false;
  		guiStyle.alignment = TextAnchor.MiddleLeft; 		
		guiStyle.fontSize=32; guiStyle.normal.textColor=pubvar.mycolor6; 
		// Shows the typed length against the answer's length, so typing "app" toward "apple" shows
		// 3/5 followed by ")".
		xy3=pubvar.StrTable[35]+stringOfKeyin.Length+"/"+pubvar.xoopt1.Length+")";
		GUI.Label(new Rect (pubvar.deltaW + 40, 330,pubvar.baseW,32), xy3, guiStyle);
		GUI.Label(new Rect (pubvar.deltaW+730, 330,100,32),  pubvar.StrTable[1]+myTimer.timeStr(pubvar.timeRemaining), guiStyle);

		guiStyle4 = GUI.skin.textField;
		guiStyle4.fontSize=50;guiStyle4.alignment = TextAnchor.MiddleLeft;
		guiStyle4.hover.textColor=pubvar.mycolor6; 
		// Background aa1 marks an empty field and aa2 a field holding text.
		if (stringOfKeyin == string.Empty) {
		guiStyle4.normal.background=pubvar.aa1; 
		}
		else {
		guiStyle4.normal.background=pubvar.aa2; 
		}
		if (!pubvar.xEnd) {
		stringOfKeyin=GUI.TextField(new Rect(pubvar.deltaW + 30, 370,pubvar.baseW - 60,70), stringOfKeyin, guiStyle4);
        // Any event with Command or Control held empties the input.
        if (Event.current.command || Event.current.control) {stringOfKeyin = string.Empty;}
		}
		guiStyle2 = GUI.skin.button; guiStyle2.fontSize = 32; guiStyle2.alignment=TextAnchor.MiddleCenter; 
		if (!pubvar.xEnd) {
			// The Return check covers any event with that key code; since the input is cleared on
			// submit, a later event with the same key finds it empty and scores nothing.
			if(GUI.Button(new Rect((pubvar.deltaW+ 412),625,200,50), pubvar.StrTable[36], guiStyle2)  || e.keyCode == KeyCode.Return ) {
			if (stringOfKeyin!=string.Empty && !pubvar.xEnd) modifyoxs(testnum,1,stringOfKeyin);
			stringOfKeyin=string.Empty;
			}
		}
		myPubvar.showRightWrong(600,550,testnum,guiStyle);
		xy2=myPubvar.CngBtnTxt(testnum);
		if(GUI.Button(new Rect((pubvar.deltaW+ 106),625,200,50), xy2, guiStyle2))  {
			if (!pubvar.xEnd && !pubvar.MyYNdiag) {
			pubvar.MyYNdiag=true;
			}
			myPubvar.JmpNxtTstScn(testnum,guiStyle2);
			}
				if (!pubvar.xEnd && pubvar.MyYNdiag) 
				{pubvar.myMsg=pubvar.StrTable[155];myPubvar.myDrawYNWin();}
					if (pubvar.MyYesBtn) {
					Destroy (yaudio);//函數不能在恢復物件的狀態,只能先把它刪除. 
					myPubvar.JmpNxtTstScn(testnum,guiStyle2);				
					}
		pubvar.LowTitle2(guiStyle); 
	}	
//-----it is for typing test
	void p7test() 
	{
		pubvar.xtarget=pubvar.mydic.chnword[pubvar.myoptions[0]];
		pubvar.xoopt1=pubvar.mydic.engword[pubvar.myoptions[0]]; 
		// Records for this test start at index 120, so the first item goes to slot 120.
		int slot=pubvar.xitem+xitembase; 
		pubvar.mypick.tx[slot]=testnum; 
		pubvar.mypick.pwid[slot]=pubvar.myoptions[0]; 
		pubvar.mypick.myopt1num[slot]=pubvar.myoptions[1]; 
		pubvar.mypick.myopt1[slot]=pubvar.xoopt1; 
			myPubvar.myCloseWin();	           			
		StartCoroutine (PlaySingleSound (0));  
	}
	void modifyoxs(int tt, int x1, string y1) {
		int slot = pubvar.xitem+xitembase; 
		// Stops the prompt coroutine so that it does not outlast the answered item.
		StopAllCoroutines();
			// Scoring is an exact, case-sensitive string match against engword, so "Apple" typed
			// for "apple" counts as wrong.
			if (pubvar.mydic.engword[pubvar.myoptions[0]]==y1) {
			pubvar.oxs[0,tt]++;pubvar.mypick.rightwrong[slot]=true;
			}
			else {
			pubvar.oxs[1,tt]++; pubvar.mypick.rightwrong[slot]=false;
			} 
		pubvar.mypick.youranswer[slot]=y1; 
		// If GenItems gives another item the test goes on; otherwise it ends here, before the
		// timer runs out.
		if(myPubvar.GenItems(false,tt)) p7test();
		else {pubvar.xEnd=true; myPubvar.EndofTestX(tt);}
	}//-----------modifyoxs--
//------------PlaySingleSound------
	IEnumerator PlaySingleSound(int whx) {
		// The clip name is the mydic.fn entry for myoptions[whx]; this scene only passes 0, the
		// current item.
		string soundFile=pubvar.mydic.fn[pubvar.myoptions[whx]];
		yaudio.clip=(AudioClip)Resources.Load("voices/"+soundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);		
	}

//-----------------
}
