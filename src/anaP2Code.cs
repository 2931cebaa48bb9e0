/*
 * Runs a review screen for one test's answered items, drawn with the immediate-mode GUI. Start
 * picks the first item marked wrong, or item 1 when none is, and p2test copies that item's word
 * and four options into shared pubvar fields and plays its voice clip. OnGUI redraws every frame
 * from those fields; the previous and next buttons change pubvar.xitem and call p2test again.
 * Items are numbered from 1 and read at index xitem + xitembase in the pubvar.mypick arrays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class anaP2Code : MonoBehaviour
{
//------------------ public
	public GUISkin testGUIskin;
	/// <summary>
	/// Set in Start when the scan finds no item marked wrong; the screen then opens on item 1 with
	/// the error-only toggle off.
	/// </summary>
	private bool allO;
	private AudioSource yaudio;
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D btn2Texture;

	public string stringOfKeyin;
	public Texture2D btnTexture;

//------ 初始向量

	private string soundFile;
	private string xy1;
	
	pubvar myPubvar = new pubvar();

	/// <summary>
	/// Index into pubvar.mypicknum that gives this test's item count plus one; item numbers run
	/// from 1 to mypicknum[testnum] - 1.
	/// </summary>
	private int testnum = 2;
	/// <summary>
	/// Offset from item number to slot in the mypick arrays, so item 1 reads slot 21.
	/// </summary>
	private int xitembase = 20;
// ---------------------------------- initial variable
	GUIStyle guiStyle  		= new GUIStyle();	
	GUIStyle guiStyle2 		= new GUIStyle();
	GUIStyle guiStyle3 		= new GUIStyle();
	GUIStyle guiStyle4 		= new GUIStyle();
	private bool toggleErrOnly = true;

	// init these variable
	void Start(){
		yaudio = GetComponent<AudioSource>();
		// This replaces the source fetched on the line above, so playback always uses the added
		// component, which is destroyed before leaving the scene.
		yaudio = gameObject.AddComponent<AudioSource>();
		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();
		pubvar.xitem = 1;
		pubvar.xEnd = false;
		int i = 1;
		// With mypicknum[2] = 11, items 1 to 10 are scanned; if all are right, i ends at 11 and
		// allO is set.
		for ( ; i < pubvar.mypicknum[testnum]; i++){
			if (! pubvar.mypick.rightwrong[i + xitembase]){
				pubvar.xitem = i;
				break;
			}
		}
		if (i == pubvar.mypicknum[testnum]){ allO = true; }
		if (allO){ toggleErrOnly = false; pubvar.xitem = 1;}
		else {toggleErrOnly = true;}
		
		// Guards p2test from reading a slot past the last item when the count leaves no items.
		if (pubvar.xitem < pubvar.mypicknum[testnum]) {p2test();}
	 	
	 }
	
//  倒車，退出
	void OnApplicationQuit() {
		// Cancels the quit request, so quitting is refused while this screen runs.
		Application.CancelQuit();     
	}
	void Update(){
 	}

	void Awake(){
	}
	
	void OnGUI()
	{		
		// Computed once per frame and shared by the replay button, the next-button check and
		// rightAndwrong below.
		int slot = pubvar.xitem + xitembase;
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint );

		GUI.skin = testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture);
		
		GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60,60), specIcon);
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		
// scroll message
		guiStyle.fontSize = 20;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW + 330, 105, 550, 40), pubvar.testTitles[2], guiStyle );
		// test goto
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 200, 60, 40), btn2Texture, testGUIskin.customStyles[1] ) ){
			myPubvar.ResetAllmyWin(0);
		}
		// The four lower buttons sit at the same heights as the option rows 1 to 4 drawn further
		// down.
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 300, 60, 40), btn2Texture, testGUIskin.customStyles[1] ) ){
			myPubvar.ResetAllmyWin(1);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 345, 60, 40), btn2Texture, testGUIskin.customStyles[1] ) ){
			myPubvar.ResetAllmyWin(2);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 390, 60, 40), btn2Texture, testGUIskin.customStyles[1] ) ){
			myPubvar.ResetAllmyWin(3);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 435, 60, 40), btn2Texture, testGUIskin.customStyles[1] ) ){
			myPubvar.ResetAllmyWin(4);
		}
//====================================== main body
		pubvar.TheXitem(40, 560, guiStyle);

		// GUIStyle is a reference type, so this changes the skin's own toggle style for every
		// control that uses it, not a private copy; the button and label styles below work the
		// same way.
		guiStyle4   		= GUI.skin.toggle;		guiStyle4.fontSize = 32;
 		toggleErrOnly 		= GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2 + 30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);

		guiStyle2 			= GUI.skin.button;
		guiStyle2.fontSize  = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		Event e = Event.current;
		if ( GUI.Button(new Rect(pubvar.deltaW + 534, 625, 200, 50), btnTexture, guiStyle2 ) ||
			 (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)) {
			soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[slot]];
			StartCoroutine(PlaySingleSound(soundFile));
		}

		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW + 40, 160, pubvar.baseW - 200, 100), pubvar.xtarget, guiStyle);

		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle3 		  = GUI.skin.label;	guiStyle3.fontSize = 30; 
		guiStyle3.alignment = TextAnchor.MiddleLeft;guiStyle3.wordWrap = false;
		guiStyle.fontSize = 36; guiStyle.wordWrap = false;
		GUI.Label(new Rect(pubvar.deltaW + 35, 300, 20, 40), "1.", guiStyle);
		GUI.Label(new Rect(pubvar.deltaW + 65, 300, pubvar.baseW - 170, 40), pubvar.xoopt1, guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW + 35, 345, 20, 40), "2.", guiStyle);
		GUI.Label(new Rect(pubvar.deltaW + 65, 345, pubvar.baseW - 170, 40), pubvar.xoopt2, guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW + 35, 390, 20, 40), "3.", guiStyle);
		GUI.Label(new Rect(pubvar.deltaW + 65, 390, pubvar.baseW - 170, 40), pubvar.xoopt3, guiStyle3);
		GUI.Label(new Rect(pubvar.deltaW + 35, 435, 20, 40), "4.", guiStyle);
		GUI.Label(new Rect(pubvar.deltaW + 65, 435, pubvar.baseW - 170, 40), pubvar.xoopt4, guiStyle3);

		pubvar.rightAndwrong(40, 490, testnum, slot, guiStyle);

		myPubvar.myDrawWin();
		guiStyle2  = GUI.skin.button;
		guiStyle2.fontSize = 32; guiStyle2.alignment = TextAnchor.MiddleCenter;
		xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
		// Drawn only past the first item; after moveNxtPre the decrement still runs only while
		// xitem stays above 1, so it never goes below 1.
		if( pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50), xy1, guiStyle2) == true)  {
			myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
			if (pubvar.xitem > 1) {pubvar.xitem--; p2test();}
		}
		xy1 = pubvar.xitem < pubvar.mypicknum[testnum] - 1 ? pubvar.StrTable[54] : pubvar.StrTable[55];
		// The next button is shown only when the following slot has an answer recorded or the
		// current item is the last one.
		if(pubvar.mypick.youranswer[slot+1] != null || pubvar.xitem == pubvar.mypicknum[testnum] - 1  ) {
			if( GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50), xy1, guiStyle2) == true ){
				myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);
				// The increment is capped at mypicknum[testnum] - 1, the last item, so on the last
				// item the button calls moveNxtPre but neither moves nor reloads.
				if (pubvar.xitem < pubvar.mypicknum[testnum] - 1) { pubvar.xitem++; p2test();}
			}
		}

		if( GUI.Button(new Rect(pubvar.deltaW + 779, 625, 200, 50), pubvar.StrTable[0], guiStyle2) == true ) {
			// 返回選單
		Destroy (yaudio);	// remove autio component
		Application.LoadLevel("anasel");
		}

		pubvar.LowTitle2(guiStyle);
}

	void p2test (){
		// Fills the shared fields that OnGUI reads every frame; it must run whenever xitem changes
		// or the screen would show the old item.
		int slot = pubvar.xitem + xitembase;
		pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[slot]];
		pubvar.xoopt1 = pubvar.mypick.myopt1[slot];
		pubvar.xoopt2 = pubvar.mypick.myopt2[slot];
		pubvar.xoopt3 = pubvar.mypick.myopt3[slot];
		pubvar.xoopt4 = pubvar.mypick.myopt4[slot];

		soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[slot]];
		StartCoroutine(PlaySingleSound(soundFile));
  	}
	IEnumerator PlaySingleSound(string ysoundFile){
			// Loads the clip by name from a voices folder under Resources and plays it at once;
			// the wait that follows only holds the coroutine open for the clip's length.
			yaudio.clip = (AudioClip) Resources.Load ("voices/" + ysoundFile);
			yaudio.Play();
			yield return new WaitForSeconds(yaudio.clip.length);
		}
}
