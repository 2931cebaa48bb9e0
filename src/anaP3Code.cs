/*
 * Runs the review screen for test 3 in IMGUI. Start jumps to the first item answered wrong, and
 * OnGUI redraws the header, the target word, four option sound buttons, the right/wrong result and
 * the navigation buttons on every GUI event. Item data lives in shared static pubvar arrays,
 * addressed by slot = xitem + xitembase. p3test copies the current slot into shared display
 * fields, so it has to run after every change to xitem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class anaP3Code : MonoBehaviour
{
	public GUISkin testGUIskin; 
	bool allO;
	
	private AudioSource yaudio; 
	public Texture2D specIcon;
	public Texture2D p2Texture; 
	public Texture2D btn2Texture; 
	private pubvar myPubvar = new pubvar(); 
	/// <summary>
	/// testnum indexes per-test tables such as mypicknum. xitembase moves item numbers into this
	/// test's range of the shared arrays, so item 1 is slot 41.
	/// </summary>
	int testnum = 3; 
	int xitembase = 40; 
	GUIStyle guiStyle = new GUIStyle();
	GUIStyle guiStyle2 = new GUIStyle(); 
	bool toggleErrOnly = true; 
	public string stringOfKeyin;
	public Texture2D btnTexture; 
	string soundFile; 
	string xy1; 

	private void Start(){
		yaudio = GetComponent<AudioSource>();
		yaudio = gameObject.AddComponent<AudioSource>(); 
		pubvar.myScreenW = Screen.width; 
		myPubvar.AdjScale();      
		pubvar.xitem = 1; 
		pubvar.xEnd= false; 
		int i = 1;
		// Items are numbered 1 to mypicknum[testnum]-1. For example, with mypicknum[3] = 11 and
		// item 4 wrong, the scan stops with xitem 4 (slot 44). If no item is wrong, i ends equal
		// to mypicknum[testnum].
		for (; i < pubvar.mypicknum[testnum]; i++){
			if (pubvar.mypick.rightwrong[i+xitembase]==false){
				pubvar.xitem = i; 
				break; 
			}  
		} 
		// When every answer is right, the error-only filter is turned off and the review starts at
		// item 1.
		if (i == pubvar.mypicknum[testnum]) allO = true;
		if (allO){
			toggleErrOnly= false; 
			pubvar.xitem = 1;
		}
		else toggleErrOnly = true; 
		// When mypicknum is 0 or 1 there are no items, so p3test is skipped and no slot is read.
		if(pubvar.xitem<pubvar.mypicknum[testnum]){
			p3test();
		}
	}
	void OnApplicationQuit()
	{
		// Cancels any quit request while this screen runs. Leaving goes through the exit button,
		// which loads anasel.
		Application.CancelQuit();
	}
	
	// Update is called once per frame
	void Update(){	
	} 
	
	void Awake(){ 
	} 
	
	void OnGUI(){
		int slot = pubvar.xitem + xitembase; 
		GUIUtility.ScaleAroundPivot (pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
		// screen header
		GUI.DrawTexture(new Rect(pubvar.deltaW,0,pubvar.baseW,pubvar.baseH),p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW+910,70,60,60),specIcon);
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW+250,55,600,40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		guiStyle.fontSize = 20;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW+330,105,550,40), pubvar.testTitles[3], guiStyle);				
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,200,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(0); 
		}
		// right and wrong indications
		pubvar.TheXitem(40,560,guiStyle);     
		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW+pubvar.baseW/2+30, 530, 40, 40), toggleErrOnly,  pubvar.StrTable[46], testGUIskin.customStyles[0]);
		// guiStyle2 refers to the skin's own button style. The size and alignment set here
		// therefore also apply to later buttons drawn with the default style.
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		Event e = Event.current; 
		// F10 is read from the current GUI event, so one key press triggers the play action once,
		// just like a click.
		if (GUI.Button(new Rect(pubvar.deltaW+534, 625, 200, 50),btnTexture, guiStyle2)||(e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)) {
			soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[slot]]; 
			StartCoroutine(PlaySingleSound(soundFile)) ;				
		}
		
		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW+40,160,pubvar.baseW-200,100), pubvar.xtarget, guiStyle);
		
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
		guiStyle.wordWrap = false;
		
		// draw options
		GUI.Label(new Rect(pubvar.deltaW+35,300,20,40), "1.",guiStyle);
		// Each option is a sound button here. Clicking it plays the file named by the option
		// string that p3test loaded.
		if (GUI.Button(new Rect(pubvar.deltaW+65,300,pubvar.baseW-170,40),btnTexture)){
			soundFile = pubvar.xoopt1; 
			StartCoroutine(PlaySingleSound(soundFile)) ;	
		}
		GUI.Label(new Rect(pubvar.deltaW+35,345,20,40), "2.",guiStyle);
		if (GUI.Button(new Rect(pubvar.deltaW+65,345,pubvar.baseW-170,40), btnTexture)){
			soundFile = pubvar.xoopt2; 
			StartCoroutine(PlaySingleSound(soundFile)) ;	
		}
		GUI.Label(new Rect(pubvar.deltaW+35,390,20,40), "3.",guiStyle);
		if (GUI.Button(new Rect(pubvar.deltaW+65,390,pubvar.baseW-170,40),btnTexture)){
			soundFile = pubvar.xoopt3; 
			StartCoroutine(PlaySingleSound(soundFile)) ;	
		}
		GUI.Label(new Rect(pubvar.deltaW+35,435,20,40), "4.",guiStyle);
		if (GUI.Button(new Rect(pubvar.deltaW+65,435,pubvar.baseW-170,40),btnTexture)){
			soundFile = pubvar.xoopt4; 
			StartCoroutine(PlaySingleSound(soundFile)) ;	
		}
		
	
		// show right & wrong
		pubvar.rightAndwrong(40,490,testnum,slot,guiStyle);   
		myPubvar.myDrawWin();
		
		// ---------- next && previous continue 
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		xy1 = pubvar.xitem > 1 ?pubvar.StrTable[52] : pubvar.StrTable[53]; 
		// After moveNxtPre runs with the error-only flag, xitem steps back by one only if it is
		// still above 1, and p3test reloads that slot.
		if (pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW+45, 625, 200, 50), xy1, guiStyle2)){ 
			myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase,testnum); 
			if(pubvar.xitem>1){  
				pubvar.xitem--;
				p3test(); 
			}  
		} 
		
		xy1 = pubvar.xitem < pubvar.mypicknum[testnum] - 1 ? pubvar.StrTable[54] : pubvar.StrTable[55]; 
		// Next is offered when the following slot already has an answer, or on the last item. With
		// mypicknum 11, item 10 shows StrTable[55] and never advances.
		if (pubvar.mypick.youranswer[slot +1] !=null ||pubvar.xitem  == pubvar.mypicknum[testnum]-1){  
			if (GUI.Button(new Rect(pubvar.deltaW+290, 625, 200, 50), xy1, guiStyle2)){   
				myPubvar.moveNxtPre(1,toggleErrOnly,xitembase,testnum); 
				if(pubvar.xitem<pubvar.mypicknum[testnum] - 1){ 
					pubvar.xitem++;
					p3test(); 
				} 
			} 
		}
		if (GUI.Button(new Rect(pubvar.deltaW+779, 625, 200, 50), pubvar.StrTable[0], guiStyle2)){
			Destroy(yaudio);
			Application.LoadLevel ("anasel"); 
		}
		
		// show low title 
		pubvar.LowTitle2(guiStyle);     
	}
	
	/// <summary>
	/// Looks up the target word in mydic.chnword through pwid and copies it, with the slot's four
	/// option strings, into shared fields. Expects xitem from 1 to mypicknum-1.
	/// </summary>
	void p3test(){
		int slot = pubvar.xitem + xitembase; 
		pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[slot]]; 
		pubvar.xoopt1 = pubvar.mypick.myopt1[slot];
		pubvar.xoopt2 = pubvar.mypick.myopt2[slot]; 
		pubvar.xoopt3 = pubvar.mypick.myopt3[slot]; 
		pubvar.xoopt4 = pubvar.mypick.myopt4[slot];
	}
	
	/// <summary>
	/// Loads voices/&lt;name&gt; from Resources into the single AudioSource and plays it. A new
	/// call swaps the clip and cuts off any sound still playing; the coroutine ends after the
	/// clip's length.
	/// </summary>
	private IEnumerator PlaySingleSound(string ysoundFile)
	{
		yaudio.clip = Resources.Load("voices/" + ysoundFile)as AudioClip;
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length); 
	} 
}
