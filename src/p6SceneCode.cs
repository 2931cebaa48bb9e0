/*
 * Runs a timed listening test in which each item plays a spoken prompt and then four spoken
 * options, and the player picks the matching option by button or number key. Start resets the
 * shared counters for test 6 and asks the shared pubvar helper for the first item. p6test copies
 * that item into pubvar and its record slot and starts playback. modifyoxs scores a pick and then
 * loads the next item or ends the test, and Update ends the test when the timer runs out.
 * Play4Sound marks the option now playing by swapping backgrounds on skin styles 2 to 5, and
 * rePaintBtn clears that marking.
 */
using UnityEngine;
using System.Collections;

public class p6SceneCode : MonoBehaviour {
	private AudioSource yaudio;
	private pubvar myPubvar = new pubvar ();
	private HHFtimer myTimer = new HHFtimer();
	private int testnum = 6;
	public Texture2D specIcon,p2Texture,t3Icon,btn2Texture;
	public GUISkin testGUIskin;
	private GUIStyle guiStyle = new GUIStyle (); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle ();
	public string stringOfKeyin;
	public Texture2D btnTexture;	
	private string xy1,xy2;
	private int xitembase=100;
	private Texture2D normalBg,highlightBg;
//----------------------------------------------------------
	void Start () {
	// The component found here is replaced at once by a newly added AudioSource, so every clip in
	// this scene plays on the added one.
	yaudio  = GetComponent<AudioSource>();	
	yaudio=(AudioSource)gameObject.AddComponent  ( "AudioSource" );
	pubvar.myScreenW=Screen.width;
	myPubvar.AdjScale();
		if (pubvar.xmode == 2) {
		pubvar.PreventRemoteControl ();
		}
	// Each run starts from item 0 with rows 0, 1 and 2 of column 6 in the shared oxs table set to
	// zero; modifyoxs counts right answers in row 0 and wrong ones in row 1.
	pubvar.xitem=0;
	pubvar.oxs[0,testnum]=0;
	pubvar.oxs[1,testnum]=0;
	pubvar.oxs[2,testnum]=0;
	pubvar.xEnd=false;
	// Keep the normal background of answer style 2 before any highlighting. rePaintBtn and
	// Play4Sound put it back.
	normalBg=testGUIskin.customStyles[2].normal.background;
	highlightBg=pubvar.aa6;	
	// Must come after normalBg is captured, since it writes that value into styles 2 to 5.
	rePaintBtn(); 
		// When GenItems reports an item, p6test loads it; modifyoxs passes the same true flag for
		// each later item.
		if(myPubvar.GenItems(true,testnum)) p6test();
	pubvar.timeRemaining=pubvar.timeLimit[testnum];
	pubvar.MyMsgBox=true;
	}
	
	void OnApplicationQuit() 
	{
	// Cancels the quit request, so quitting does not close the application while this scene runs.
	Application.CancelQuit();
	}
	
	/// <summary>
	/// The timer is checked each frame only until the test ends; setting xEnd first keeps
	/// EndofTestX from being called again on later frames.
	/// </summary>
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
		GUI.DrawTexture(new Rect(pubvar.deltaW + 300, 105,40,40), t3Icon);
		guiStyle.fontSize=20;
		guiStyle.alignment = TextAnchor.MiddleLeft; 
		GUI.Label(new Rect (pubvar.deltaW+350,105,550,40), pubvar.testTitles[6], guiStyle);  
		Event e = Event.current;
		guiStyle.fontSize=32;
		guiStyle.alignment = TextAnchor.UpperLeft; 
		guiStyle.normal.textColor=pubvar.mycolor2; 
		GUI.Label(new Rect (pubvar.deltaW + 40, 160,pubvar.baseW-200,36),  "Question:", guiStyle);
		// The large button or F10 replays the prompt, which is the fn1 clip of myoptions[0].
		if ( GUI.Button(new Rect(pubvar.deltaW + 100, 202,300,80), btn2Texture) || 
     	 (e.type == EventType.keyDown && e.keyCode == KeyCode.F10) ) {StartCoroutine (PlaySingleSound (false, 0));}

		// Each row has a button in skin style 2 to 5 that plays that option's fn2 clip, and a
		// numbered button or matching number key that submits the option; picks are ignored once
		// xEnd is set.
		int ss = 100; 
		GUI.Label(new Rect (pubvar.deltaW+35, 300,65,40),"1.", guiStyle);
		if ( GUI.Button(new Rect((pubvar.deltaW+ 80),300,ss,50), btnTexture,testGUIskin.customStyles[2])) {StartCoroutine (PlaySingleSound (true, 1));}
		if(GUI.Button(new Rect((pubvar.deltaW+85)+ss,300,ss,50),"1", guiStyle2)  || 
     	 (e.type == EventType.keyDown && (e.keyCode == KeyCode.Alpha1 || e.keyCode == KeyCode.Keypad1))) {if(!pubvar.xEnd) modifyoxs(testnum,1,pubvar.xoopt1);}
		GUI.Label(new Rect (pubvar.deltaW+35, 360,65,40),"2.", guiStyle);
		if ( GUI.Button(new Rect((pubvar.deltaW+ 80),360,ss,50), btnTexture,testGUIskin.customStyles[3])) {StartCoroutine (PlaySingleSound (true, 2));}
		if(GUI.Button(new Rect((pubvar.deltaW+85)+ss,360,ss,50),"2", guiStyle2)  || 
     	 (e.type == EventType.keyDown && (e.keyCode == KeyCode.Alpha2 || e.keyCode == KeyCode.Keypad2))) {if(!pubvar.xEnd) modifyoxs(testnum,2,pubvar.xoopt2);}
		GUI.Label(new Rect (pubvar.deltaW+35, 420,65,40),"3.", guiStyle);
		if ( GUI.Button(new Rect((pubvar.deltaW+ 80),420,ss,50), btnTexture,testGUIskin.customStyles[4])) {StartCoroutine (PlaySingleSound (true, 3));}
		if(GUI.Button(new Rect((pubvar.deltaW+85)+ss,420,ss,50),"3", guiStyle2)  || 
     	 (e.type == EventType.keyDown && (e.keyCode == KeyCode.Alpha3 || e.keyCode == KeyCode.Keypad3))) {if(!pubvar.xEnd) modifyoxs(testnum,3,pubvar.xoopt3);}
		GUI.Label(new Rect (pubvar.deltaW+35, 480,65,40),"4.", guiStyle);
		if ( GUI.Button(new Rect((pubvar.deltaW+ 80),480,ss,50), btnTexture,testGUIskin.customStyles[5])) {StartCoroutine (PlaySingleSound (true, 4));}
		if(GUI.Button(new Rect((pubvar.deltaW+85)+ss,480,ss,50),"4", guiStyle2)  || 
     	 (e.type == EventType.keyDown && (e.keyCode == KeyCode.Alpha4 || e.keyCode == KeyCode.Keypad4))) {if(!pubvar.xEnd) modifyoxs(testnum,4,pubvar.xoopt4);}

		guiStyle.fontSize=32;
		GUI.Label(new Rect (pubvar.deltaW+730, 160,250,32),  pubvar.StrTable[1]+myTimer.timeStr(pubvar.timeRemaining), guiStyle);
		myPubvar.showRightWrong(600,500,testnum,guiStyle);
		// From here guiStyle2 refers to the skin's own button style, so this font size is set on
		// that style; on the first frame the numbered buttons above still use the empty style made
		// at construction.
		guiStyle2 = GUI.skin.button; guiStyle2.fontSize = 32;
		xy2=myPubvar.CngBtnTxt(testnum); 
		if(GUI.Button(new Rect((pubvar.deltaW+ 208),625,200,50), xy2, guiStyle2))  
			{rePaintBtn();
			if (!pubvar.xEnd && !pubvar.MyYNdiag) {
			pubvar.MyYNdiag=true;
			}
			myPubvar.JmpNxtTstScn(testnum,guiStyle2);
			}
				if (!pubvar.xEnd && pubvar.MyYNdiag) 
				{pubvar.myMsg=pubvar.StrTable[155];myPubvar.myDrawYNWin();}
					// A yes answer removes the audio source before moving to the next scene.
					if (pubvar.MyYesBtn) {
					Destroy (yaudio);//函數不能在恢復物件的狀態,只能先把它刪除. 
					myPubvar.JmpNxtTstScn(testnum,guiStyle2);				
					}
		pubvar.LowTitle2(guiStyle); 
	}	
//-----it is for listening test
	void p6test() {
		pubvar.xtarget=pubvar.mydialog.engword1[pubvar.myoptions[0]];
		pubvar.xoopt1=pubvar.mydialog.fn2[pubvar.myoptions[1]]; 
		pubvar.xoopt2=pubvar.mydialog.fn2[pubvar.myoptions[2]];
		pubvar.xoopt3=pubvar.mydialog.fn2[pubvar.myoptions[3]];
		pubvar.xoopt4=pubvar.mydialog.fn2[pubvar.myoptions[4]];
		// Records for this test start at index 100, so item 3 is written to slot 103.
		int slot=pubvar.xitem+xitembase; 
		pubvar.mypick.tx[slot]=pubvar.myoptions[5]; 
		pubvar.mypick.pwid[slot]=pubvar.myoptions[0]; 
		pubvar.mypick.myopt1num[slot]=pubvar.myoptions[1]; 
		pubvar.mypick.myopt1[slot]=pubvar.xoopt1; 
		pubvar.mypick.myopt2num[slot]=pubvar.myoptions[2]; 
		pubvar.mypick.myopt2[slot]=pubvar.xoopt2; 
		pubvar.mypick.myopt3num[slot]=pubvar.myoptions[3]; 
		pubvar.mypick.myopt3[slot]=pubvar.xoopt3; 
		pubvar.mypick.myopt4num[slot]=pubvar.myoptions[4]; 
		pubvar.mypick.myopt4[slot]=pubvar.xoopt4; 
			myPubvar.myCloseWin();	           			
		// The prompt coroutine must start first: it sets yaudio.clip before its first yield, and
		// Play4Sound waits out that clip's length before playing the options.
		StartCoroutine (PlaySingleSound (false, 0));  
		StartCoroutine(Play4Sound());
	}
	
	void modifyoxs(int tt, int x1, string y1) {
		int slot = pubvar.xitem+xitembase;
		// Halts the option sequence so it cannot switch clips or highlights after the answer, then
		// clears any highlight it left.
		StopAllCoroutines();rePaintBtn();
			// A pick is right when the chosen option holds the same index as the prompt; with
			// myoptions {7, 3, 7, 9, 2}, option 2 is correct.
			if (pubvar.myoptions[0]==pubvar.myoptions[x1]) {
			pubvar.oxs[0,tt]++;pubvar.mypick.rightwrong[slot]=true;
			}
			else {
			pubvar.oxs[1,tt]++; pubvar.mypick.rightwrong[slot]=false;
			} 
		pubvar.mypick.youranswer[slot]=x1.ToString(); 
		// If GenItems gives another item the test goes on; otherwise it ends here, before the
		// timer runs out.
		if(myPubvar.GenItems(true,testnum)) p6test();
		else {pubvar.xEnd=true; myPubvar.EndofTestX(tt);}
	}//-----------modifyoxs--
//------------Play4Sound------
	IEnumerator Play4Sound() {
		yield return new WaitForSeconds(yaudio.clip.length);
		// Option i highlights style i+1 and restores style i; for i = 3, style 3 returns to normal
		// and style 4 is highlighted. Each clip plays for its full length before the next starts.
		for (int i = 1; i <5; i++) {
			string soundFile=pubvar.mydialog.fn2[pubvar.myoptions[i]];
			yaudio.clip=(AudioClip)Resources.Load("voices/"+soundFile);
			yaudio.Play();
			switch(i) {
			case 1:testGUIskin.customStyles[2].normal.background=highlightBg; break;
			case 2:testGUIskin.customStyles[2].normal.background=normalBg;
				testGUIskin.customStyles[3].normal.background=highlightBg; break;
			case 3:testGUIskin.customStyles[3].normal.background=normalBg;
				testGUIskin.customStyles[4].normal.background=highlightBg; break;
			case 4:testGUIskin.customStyles[4].normal.background=normalBg;
				testGUIskin.customStyles[5].normal.background=highlightBg; break;
			}
			yield return new WaitForSeconds(yaudio.clip.length);		
		}
		// Clears the last option's highlight after its clip ends.
		testGUIskin.customStyles[5].normal.background=normalBg;
	}

//------------PlaySingleSound------
	IEnumerator PlaySingleSound(bool fn1ORfn2, int whx) {
		string soundFile;
		// true takes the option clip list fn2 and false takes the prompt list fn1, both indexed
		// through myoptions[whx].
		if (fn1ORfn2) {
		soundFile=pubvar.mydialog.fn2[pubvar.myoptions[whx]];
		}
		else {
		soundFile=pubvar.mydialog.fn1[pubvar.myoptions[whx]];
		}
		yaudio.clip=(AudioClip)Resources.Load("voices/"+soundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);		
	}

//-------------------
	void rePaintBtn() {for (int i = 2; i < 6; i++) {testGUIskin.customStyles[i].normal.background=normalBg;}}
//-----------------
}
