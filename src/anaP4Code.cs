/*
 * Runs the review screen for test 4, with the same flow as the test 3 screen but a different data
 * source and layout. The target text comes from mydialog.engword1, the sound comes from
 * mydialog.fn1, and the four options are drawn as plain text labels. Each option row also has its
 * own button that calls ResetAllmyWin with its number. p4test reloads the shared display fields
 * and also plays the item's sound, so every load or move to another item is heard at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class anaP4Code : MonoBehaviour
{
	public GUISkin testGUIskin; 
	bool allO;
	
	private AudioSource yaudio; 
	public Texture2D specIcon;
	public Texture2D p2Texture; 
	public Texture2D btn2Texture; 
	private pubvar myPubvar = new pubvar(); 
	int testnum = 4; 
	/// <summary>
	/// Slots 61 onward of the shared per-slot arrays belong to this test.
	/// </summary>
	int xitembase = 60; 
	GUIStyle guiStyle = new GUIStyle();
	GUIStyle guiStyle2 = new GUIStyle();
	GUIStyle guiStyle3 = new GUIStyle();
	GUIStyle guiStyle4 = new GUIStyle();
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
		// The scan stops at the first item marked wrong. If none is wrong, i reaches
		// mypicknum[testnum] and the all-correct path below runs.
		for (; i < pubvar.mypicknum[testnum]; i++){
			if (pubvar.mypick.rightwrong[i+xitembase]==false){
				pubvar.xitem = i; 
				break; 
			}  
		} 
		if (i == pubvar.mypicknum[testnum]) allO = true;
		if (allO){
			toggleErrOnly= false; 
			pubvar.xitem = 1;
		}
		else toggleErrOnly = true; 
		// Guards against tests with no items. When mypicknum is 0 or 1, p4test does not run and no
		// sound plays.
		if(pubvar.xitem<pubvar.mypicknum[testnum]){
			p4test();
		}
	}
	void OnApplicationQuit()
	{
		// Keeps the application open on quit requests. The exit button leaves to the anasel scene
		// instead.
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
		GUI.Label(new Rect(pubvar.deltaW+330,105,550,40), pubvar.testTitles[4], guiStyle);				
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,200,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(0); 
		}
		// The four buttons at rows 300, 345, 390 and 435 line up with options 1 to 4 and pass
		// their number to ResetAllmyWin. Button 0 above sits beside the target text.
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,300,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(1); 
		}
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,345,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(2); 
		}
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,390,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(3); 
		}
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,435,60,40),btn2Texture, testGUIskin.customStyles[1])){  
			myPubvar.ResetAllmyWin(4); 
		}
		// right and wrong indications
		pubvar.TheXitem(40,560,guiStyle);     
		// guiStyle4 is the skin's toggle style itself, so setting fontSize changes that shared
		// style. The toggle below draws with customStyles[0].
		guiStyle4 = GUI.skin.toggle;
		guiStyle4.fontSize = 32;
		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW+pubvar.baseW/2+30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		Event e = Event.current; 
		if (GUI.Button(new Rect(pubvar.deltaW+534, 625, 200, 50),btnTexture, guiStyle2)||(e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)) {
			// Plays the dialog sound for the current slot, which is the same file p4test plays on
			// load.
			soundFile = pubvar.mydialog.fn1[pubvar.mypick.pwid[slot]]; 
			StartCoroutine(PlaySingleSound(soundFile)) ;				
		}
		
		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW+40,160,pubvar.baseW-200,100), pubvar.xtarget, guiStyle);
		
		// guiStyle3 is the skin's label style, and this configuration also applies to later labels
		// drawn with the default style. wordWrap is off, so long option text stays on one line
		// inside the baseW-170 width.
		guiStyle3 = GUI.skin.label;
		guiStyle3.fontSize = 30;
		guiStyle3.alignment = TextAnchor.MiddleLeft;
		guiStyle3.wordWrap = false;
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
		guiStyle.wordWrap = false;
		
		// draw options
		GUI.Label(new Rect(pubvar.deltaW+35,300,20,40), "1.",guiStyle);
		// Options are text only in this test; nothing happens when they are clicked.
		GUI.Label(new Rect(pubvar.deltaW+65,300,pubvar.baseW-170,40), pubvar.xoopt1,guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW+35,345,20,40), "2.",guiStyle);
		GUI.Label(new Rect(pubvar.deltaW+65,345,pubvar.baseW-170,40), pubvar.xoopt2,guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW+35,390,20,40), "3.",guiStyle);
		GUI.Label(new Rect(pubvar.deltaW+65,390,pubvar.baseW-170,40), pubvar.xoopt3,guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW+35,435,20,40), "4.",guiStyle);
		GUI.Label(new Rect(pubvar.deltaW+65,435,pubvar.baseW-170,40), pubvar.xoopt4,guiStyle3);
		
		// show right & wrong
		pubvar.rightAndwrong(40,490,testnum,slot,guiStyle);   
		
		myPubvar.myDrawWin();
		
		// ---------- next && previous continue 
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		xy1 = pubvar.xitem > 1 ?pubvar.StrTable[52] : pubvar.StrTable[53]; 
		// The previous button appears only after item 1. After moveNxtPre, xitem drops by one only
		// if still above 1, and p4test reloads that slot and replays its sound.
		if (pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW+45, 625, 200, 50), xy1, guiStyle2)){ 
			myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase,testnum); 
			if(pubvar.xitem>1){  
				pubvar.xitem--;
				p4test(); 
			}  
		} 
		
		xy1 = pubvar.xitem < pubvar.mypicknum[testnum] - 1 ? pubvar.StrTable[54] : pubvar.StrTable[55]; 
		// Next needs an answer in the following slot or the current item to be the last. On the
		// last item the label switches to StrTable[55], and a click runs moveNxtPre without
		// advancing.
		if (pubvar.mypick.youranswer[slot +1] !=null ||pubvar.xitem  == pubvar.mypicknum[testnum]-1){  
			if (GUI.Button(new Rect(pubvar.deltaW+290, 625, 200, 50), xy1, guiStyle2)){   
				myPubvar.moveNxtPre(1,toggleErrOnly,xitembase,testnum); 
				if(pubvar.xitem<pubvar.mypicknum[testnum] - 1){ 
					pubvar.xitem++;
					p4test(); 
				} 
			} 
		}
		if (GUI.Button(new Rect(pubvar.deltaW+779, 625, 200, 50), pubvar.StrTable[0], guiStyle2)){
			// Removes the AudioSource added in Start before the legacy LoadLevel call switches to
			// the anasel scene.
			Destroy(yaudio);
			Application.LoadLevel ("anasel"); 
		}
		
		// show low title 
		pubvar.LowTitle2(guiStyle);     
	}
	
	
	/// <summary>
	/// Copies the slot's target word from mydialog.engword1 through pwid, plus its four option
	/// strings, into shared fields. It then starts playback, so it relies on Start having already
	/// created the AudioSource.
	/// </summary>
	void p4test(){

		int slot = pubvar.xitem + xitembase; 
		pubvar.xtarget = pubvar.mydialog.engword1[pubvar.mypick.pwid[slot]]; 
		pubvar.xoopt1 = pubvar.mypick.myopt1[slot];
		pubvar.xoopt2 = pubvar.mypick.myopt2[slot]; 
		pubvar.xoopt3 = pubvar.mypick.myopt3[slot]; 
		pubvar.xoopt4 = pubvar.mypick.myopt4[slot];
		soundFile = pubvar.mydialog.fn1[pubvar.mypick.pwid[slot]]; 
		StartCoroutine(PlaySingleSound(soundFile)) ;				
		
	}
	
	/// <summary>
	/// Reuses one AudioSource, so a new call replaces the clip and stops any sound still playing.
	/// The wait only keeps the coroutine alive for the clip's length.
	/// </summary>
	private IEnumerator PlaySingleSound(string ysoundFile)
	{
		yaudio.clip = Resources.Load("voices/" + ysoundFile)as AudioClip;
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length); 
	} 
}
