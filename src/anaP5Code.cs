/*
 * Runs one review screen of a quiz: on start it finds the first item this test got wrong, then
 * each OnGUI pass draws that item's word and four option buttons and lets the user page through
 * items and hear their audio. Items are numbered from 1 and kept in shared pubvar arrays at index
 * item + xitembase. p5test copies the current item into pubvar and must run after every change of
 * pubvar.xitem so OnGUI draws the new item.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;


public class anaP5Code : MonoBehaviour
{
	public GUISkin testGUIskin;
	private bool allO;
	private AudioSource yaudio;
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D btn2Texture;
	private pubvar myPubvar = new pubvar();
	private int testnum = 5;
	/// <summary>
	/// Offset into the shared per-item arrays: item 1 of this test is at index 81, item 2 at 82,
	/// and so on.
	/// </summary>
	private int xitembase = 80;

	public string stringOfKeyin;
	private GUIStyle guiStyle = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable

	public Texture2D btnTexture;
	
	private string soundFile;
	
	private string xy1;
	/// <summary>
	/// Bound to the toggle in OnGUI and passed to moveNxtPre on every navigation press.
	/// </summary>
	private bool toggleErrOnly = true;
	void Start()
	{
		yaudio = GetComponent<AudioSource>();
		// AddComponent replaces the reference from GetComponent, so sounds play on a newly added
		// AudioSource, which the exit button destroys.
		yaudio = (AudioSource)gameObject.AddComponent("AudioSource");		

		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();
		
		pubvar.xitem = 1;
		pubvar.xEnd = false;
		
		// Finds the first item marked wrong: with mypicknum[5] = 11, item 1 right and
		// rightwrong[82] false, xitem becomes 2. If none is wrong, x ends equal to the count and
		// the screen starts at item 1 with the toggle off.
		int x = 1;
		for (; x < pubvar.mypicknum[testnum]; x++)
		{
			if (pubvar.mypick.rightwrong[x+xitembase] == false)
			{pubvar.xitem = x;break;}
		}
		if (x == pubvar.mypicknum[testnum])
		{
			allO = true;
		}
		if (allO == true)
		{
			toggleErrOnly = false;
			pubvar.xitem = 1;
		}
		else
		{
			toggleErrOnly = true;
		}
		// Loads the item before the first OnGUI; with a count of 1 or less there is no item to
		// load.
		if (pubvar.xitem < pubvar.mypicknum[testnum]) {p5test();}
	}
	
	void OnApplicationQuit()
	{
		Application.CancelQuit ();
	}

	void Update(){}
	void Awake(){}

	//The method that displays the GUI during testing
	void OnGUI()
	{
		int slot = (pubvar.xitem+xitembase);
		
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint); 
		GUI.skin = testGUIskin;

		GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture); //draw the background
		GUI.DrawTexture(new Rect(pubvar.deltaW + 910,70,60,60), specIcon); //draw the icon
		
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW + 250,55,600,40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		guiStyle.fontSize = 20;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW+330,105,550,40), pubvar.testTitles[5], guiStyle);
		
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW-100,200,60,40), btn2Texture,testGUIskin.customStyles[1]))
		{
			myPubvar.ResetAllmyWin(0);
		}
		pubvar.TheXitem(40,560, guiStyle);
		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW/2 +30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46],testGUIskin.customStyles[0]);
		// GUIStyle is a class, so this takes the skin's own button style, and the size and
		// alignment set here also apply to later buttons using the default style, such as the four
		// option buttons.
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;

		Event e = Event.current;
		// F10 replays the target word's sound, found through the item's pwid entry in fn1.
		if (GUI.Button (new Rect (pubvar.deltaW + 534, 625, 200, 50), btnTexture,guiStyle2) || (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)) //if the button is pressed
		{
			soundFile = pubvar.mydialog.fn1[pubvar.mypick.pwid[slot]];
			StartCoroutine(PlaySingleSound(soundFile));
		}
		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW + 40 , 160, pubvar.baseW-200, 100), pubvar.xtarget, guiStyle);

		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
		guiStyle.wordWrap = false;
		GUI.Label (new Rect (pubvar.deltaW + 35, 300, 20, 40), "1.", guiStyle);
		if (GUI.Button (new Rect (pubvar.deltaW + 65, 300, pubvar.baseW-170, 40), btnTexture)) //if the button is pressed
		{
			// The option text itself is used as the resource name under voices/.
			soundFile = pubvar.xoopt1;
			StartCoroutine(PlaySingleSound(soundFile));
		}

		GUI.Label (new Rect (pubvar.deltaW + 35, 345, 20, 40), "2.", guiStyle);
		if (GUI.Button (new Rect (pubvar.deltaW + 65, 345, pubvar.baseW-170, 40), btnTexture)) //if the button is pressed
		{
			soundFile = pubvar.xoopt2;
			StartCoroutine(PlaySingleSound(soundFile));
		}
		
		GUI.Label (new Rect (pubvar.deltaW + 35, 390, 20, 40), "3.", guiStyle);
		if (GUI.Button (new Rect (pubvar.deltaW + 65, 390, pubvar.baseW-170, 40), btnTexture)) //if the button is pressed
		{
			soundFile = pubvar.xoopt3;
			StartCoroutine(PlaySingleSound(soundFile));
		}

		GUI.Label (new Rect (pubvar.deltaW + 35, 435, 20, 40), "4.", guiStyle);
		if (GUI.Button (new Rect (pubvar.deltaW + 65, 435, pubvar.baseW-170, 40), btnTexture)) //if the button is pressed
		{
			soundFile = pubvar.xoopt4;
			StartCoroutine(PlaySingleSound(soundFile));
		}

		pubvar.rightAndwrong(40, 490, testnum, slot, guiStyle);
		myPubvar.myDrawWin();
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;

		xy1 = (pubvar.xitem > 1)?  pubvar.StrTable[52] :  pubvar.StrTable[53];
		
		// Previous is drawn only past item 1; xitem is decremented only while still above 1, so it
		// never goes below the first item.
		if (pubvar.xitem > 1){
			if  (GUI.Button (new Rect (pubvar.deltaW + 45, 625, 200, 50), xy1, guiStyle2)) //if the button is pressed
			{
				myPubvar.moveNxtPre(-1, toggleErrOnly, xitembase, testnum);
				if (pubvar.xitem > 1){pubvar.xitem--; p5test();}
			}
		}
		
		xy1 = (pubvar.xitem < pubvar.mypicknum[testnum]-1)? pubvar.StrTable[54] : pubvar.StrTable[55];					
		// Next is drawn once the following slot has an answer or on the last item; the increment
		// stops at mypicknum[5] - 1, so on the last item a press only calls moveNxtPre.
		if (pubvar.mypick.youranswer[slot+1] != null || pubvar.xitem == pubvar.mypicknum[testnum]-1) {
			if  (GUI.Button (new Rect (pubvar.deltaW + 290, 625, 200, 50), xy1, guiStyle2)) //if the button is pressed
			{
				myPubvar.moveNxtPre(1, toggleErrOnly, xitembase, testnum);
				if (pubvar.xitem < pubvar.mypicknum[testnum]-1) {pubvar.xitem++;  p5test();}
			}
		}
		
		
		if  (GUI.Button (new Rect (pubvar.deltaW + 779, 625, 200, 50), pubvar.StrTable[0], guiStyle2)) //if the button is pressed
		{
			Destroy(yaudio);
			Application.LoadLevel("anasel");
		}
		pubvar.LowTitle2(guiStyle);
	}
	private void p5test()
	{
		int slot = (pubvar.xitem+xitembase);
		pubvar.xtarget = pubvar.mydialog.engword1[pubvar.mypick.pwid[slot]];
		pubvar.xoopt1 = pubvar.mypick.myopt1 [slot];
		pubvar.xoopt2 = pubvar.mypick.myopt2 [slot];
		pubvar.xoopt3 = pubvar.mypick.myopt3 [slot];
		pubvar.xoopt4 = pubvar.mypick.myopt4 [slot];
	}

	/// <summary>
	/// Nothing runs after the wait, so a new sound replaces the current clip at once.
	/// </summary>
	IEnumerator PlaySingleSound (string ysoundFile) //play a sound file and wait for it to be finished, then continue execution.
	{
		yaudio.clip = (AudioClip) Resources.Load ("voices/" + ysoundFile);
		yaudio.Play();
		yield return new WaitForSeconds (yaudio.clip.length); //Wait to continue execution until the sound file has been played.
	}
}
