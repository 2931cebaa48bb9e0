/*
 * Runs a review screen for test 8, paging through its answered items and showing each item's word,
 * answer marks and recorded sound. Items live in pubvar's shared arrays at slot xitemBase + xitem,
 * and pubvar.xitem is the cursor shared with pubvar's drawing helpers. Start places the cursor on
 * the first wrong item, or on item 1 with the error-only toggle off when every item is right.
 * OnGUI redraws every frame and handles the previous and next buttons, sound playback and the
 * return to the "anasel" scene. Each cursor move calls p8test, which loads the item's words into
 * pubvar.xtarget and pubvar.xoopt1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class anaP8Code : MonoBehaviour  {
	
	public GUISkin               testGUIskin;
	private bool 				 allO;
	private static AudioClip     mySound;
	private AudioSource 		 yaudio;
	public Texture2D			 specIcon;
	public Texture2D			 p2Texture;
	public Texture2D			 btn2Texture;
	public string				 stringOfKeyin;
	public Texture2D			 btnTexture;
	private string 				 soundFile;
	
	private pubvar myPubvar = new pubvar();
	
	/// <summary>
	/// testnum indexes pubvar.mypicknum and is passed to pubvar helpers; xitembase is added to item
	/// numbers, so item 1 reads slot 141.
	/// </summary>
	private int testnum = 8;
	private int xitembase = 140;
	private GUIStyle guiStyle  = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	
	private GUIStyle guiStyle4 = new GUIStyle();
	
	private string xy1;

	/// <summary>
	/// Passed to moveNxtPre on every move; Start sets it from whether any wrong item exists.
	/// </summary>
	private bool toggleErrOnly = true;
	
	void Start () {
		yaudio = gameObject.GetComponent<AudioSource>();
		yaudio = (AudioSource) gameObject.AddComponent("AudioSource");
		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();
		pubvar.xitem = 1;
		pubvar.xEnd = false;
		int i = 1;
		// Scans items 1 to mypicknum-1 and stops at the first one marked wrong; with mypicknum 6
		// and every slot 141 to 145 right, i ends at 6.
		for (; i < pubvar.mypicknum[testnum]; i++) {
			if (!pubvar.mypick.rightwrong[i+xitembase]) {
				pubvar.xitem = i;
				break;
			}
		}
		
		// The loop ran to its bound without a break, so no wrong item exists; with mypicknum 1 the
		// loop never runs and this also holds.
		if (i == pubvar.mypicknum[testnum]) {
			allO = true;
		}
		
		if (allO) {
			toggleErrOnly = false;
			pubvar.xitem = 1;
		} else {
			toggleErrOnly = true;
		}
		// When mypicknum is 0 or 1, no item lies below the bound, so no words are loaded.
		if (pubvar.xitem < pubvar.mypicknum[testnum]) {
			p8test();
		}
	}
	
	void OnApplicationQuit() {
		// Cancels the quit request, so the application does not close while this screen runs.
		Application.CancelQuit();
	}
	

	
	void Update() {
		
	}
	
	void Awake () {
	}
	
	void OnGUI(){
		int slot = pubvar.xitem+xitembase;
		
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW+910, 70, 60, 60), specIcon);
		//----Title----
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW+250, 55, 600, 40), pubvar.myTitle+pubvar.StrTable[57], guiStyle);
		guiStyle.fontSize = 20;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW+330, 105, 550, 40), pubvar.testTitles[8], guiStyle);
		
		pubvar.TheXitem(40, 560, guiStyle);
		
		guiStyle.fontSize = 30;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		
		// GUIStyle is a reference type, so the size and alignment below change the skin's own
		// toggle and button styles.
		guiStyle4 = GUI.skin.toggle;
		guiStyle4.fontSize = 32;
		guiStyle4.alignment = TextAnchor.MiddleLeft;
		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW+pubvar.baseW/2, 560, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		Event myEvent = Event.current;
		// F10 plays the sound just like the button does, using the pwid entry of the current slot
		// as the key into mydic.fn.
		if (GUI.Button(new Rect(pubvar.deltaW+534, 625, 200, 50), btnTexture, guiStyle2) || myEvent.type == EventType.KeyDown && myEvent.keyCode == KeyCode.F10) {
			
			soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[slot]];
			StartCoroutine(PlaySingleSound(soundFile));
		}
		
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.fontSize = pubvar.dynamicfontsize(pubvar.xtarget);
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW+40, 153, pubvar.baseW-65, 300), pubvar.xtarget, guiStyle);
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.textColor = pubvar.mycolor6;
		pubvar.rightAndwrong(40, 300, testnum, slot, guiStyle);
		
		guiStyle2 = GUI.skin.button;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
		if (pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW+45, 625, 200, 50), xy1, guiStyle2)) {
			myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
			
			if (pubvar.xitem > 1) {
				pubvar.xitem --;
				p8test();
			}
		}
		// The last item is mypicknum-1, and it gets StrTable[55] instead of StrTable[54].
		xy1 = pubvar.xitem < pubvar.mypicknum[testnum]-1 ? pubvar.StrTable[54] : pubvar.StrTable[55];
		// Next is only shown when the following slot has a recorded answer or the cursor is on the
		// last item.
		if ((pubvar.mypick.youranswer[slot+1] != null || pubvar.xitem == pubvar.mypicknum[testnum]-1) && GUI.Button(new Rect(pubvar.deltaW+290, 625, 200, 50), xy1, guiStyle2)) {
			myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);
			if (pubvar.xitem < pubvar.mypicknum[testnum]-1) {
				pubvar.xitem ++;
				p8test();
			}
		} 
		if (GUI.Button(new Rect(pubvar.deltaW+779, 625, 200, 50), pubvar.StrTable[0], guiStyle2)) {
			// Removes the audio source before the scene change.
			Object.Destroy(yaudio);
			Application.LoadLevel("anasel");
		}
		
		pubvar.LowTitle2(guiStyle);
	}
	
	private void p8test() {
		int slot = pubvar.xitem + xitembase;
		// Both words come from the same dictionary entry, found through the current slot's pwid.
		pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[slot]];
		pubvar.xoopt1 = pubvar.mydic.engword[pubvar.mypick.pwid[slot]];
	}
	
	private IEnumerator PlaySingleSound(string ysoundFile) {
        // Loads the clip from the Resources folder "voices", plays it, and then waits for the
        // clip's length.
        yaudio.clip = (AudioClip)Resources.Load("voices/" + ysoundFile);
        yaudio.Play();
        yield return new WaitForSeconds(yaudio.clip.length);
    }

}
