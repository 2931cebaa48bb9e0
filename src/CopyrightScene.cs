using UnityEngine;
using System.Collections;

public class CopyrightScene : MonoBehaviour {
	
	private string myMsg3;
	/// <summary>
	/// 1 while the two buttons may be drawn, 0 while a logout is under way.
	/// </summary>
	private int ttflag;
		
	public Texture2D gladTexture;
	public Texture2D PVQCTexture;
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D QRpub;
	public Texture2D QRWeChat;
	
	public GUISkin testGUIskin;
	
    private pubvar myPubvar = new pubvar();
	private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiStyle2 = new GUIStyle();
	
	void Start () {
        myPubvar.AdjScale();       
        myMsg3 = string.Empty;
        pubvar.myMsg = pubvar.myTitle + pubvar.StrTable[57] + "\n" +
                       pubvar.myTitle2 + "\n" + "http://www.sampletesting.example\nSample WeChat ID:SampleService";
		pubvar.myMsg = pubvar.myMsg + "\nEmail: service@sampletesting.example";
        // Substring takes four characters from index 8 of pubvar.VerStr and throws
        // ArgumentOutOfRangeException if VerStr is shorter than 12 characters.
        myMsg3 = "Copyright © 2013~" + pubvar.VerStr.Substring(8,4) +
                 " All rights reserved.\n" + pubvar.myCmpNm + 
                 "(Sample Testing Services) Inc.\n" + 
                  pubvar.VerStr;
        ttflag = 1;
	}	
	void OnApplicationQuit(){
		// Quitting is blocked only while logged in; once a logout clears LoginSuccessFlag,
		// Application.Quit from the second button goes through.
		if (pubvar.LoginSuccessFlag == 1) {
    		Application.CancelQuit();
    	}
    }
	// Update is called once per frame
	void Update () {
	}
	void Awake(){
	}
	void OnGUI () {
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
        GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, 
                                 pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 800, 170, 134, 72), 
                        PVQCTexture, ScaleMode.ScaleToFit);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 640, 280, 130, 140), 
                        QRpub, ScaleMode.ScaleToFit);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 800, 280, 130, 140), 
                        QRWeChat, ScaleMode.ScaleToFit);
 
        guiStyle.alignment = TextAnchor.MiddleLeft;
        guiStyle.fontSize = 28;
        guiStyle.normal.textColor = pubvar.myBlue;
        guiStyle.wordWrap = false;
        GUI.Label (new Rect (pubvar.deltaW + 240, 50, 600, 100), 
                   pubvar.myTitle + pubvar.StrTable[57], guiStyle);
        guiStyle.fontSize = 30;				
		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.normal.textColor = pubvar.mycolor6;					
        guiStyle.wordWrap = true;
		GUI.Label (new Rect(pubvar.deltaW + 70, 160, 
    		                pubvar.baseW - 80, 610), pubvar.myMsg, 
    		                guiStyle);
        guiStyle.fontSize = 28;				
		GUI.Label (new Rect(pubvar.deltaW + 70, 495, 
    		                pubvar.baseW - 80, 610), myMsg3, 
    		                guiStyle);

// Back window                                              
 
        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;
        // Because && short-circuits, GUI.Button is not called at all when ttflag is 0, so the
        // button is neither drawn nor clickable.
        if (ttflag == 1 && 
            GUI.Button (new Rect (pubvar.deltaW + 208, 625, 200, 50),
            pubvar.StrTable[0], guiStyle2)) 
        {
			// The shared message built in Start is cleared before leaving the scene.
			pubvar.myMsg = string.Empty;
			if (pubvar.LoginSuccessFlag == 1) {
				Application.LoadLevel("selecttestScene");	
			}
			else {
				Application.LoadLevel("MainScene");	
			}
		}
        if (ttflag == 1 && 
            GUI.Button (new Rect (pubvar.deltaW + 616, 625, 200, 50),
            pubvar.StrTable[33], guiStyle2)) 
        {
			if (pubvar.LoginSuccessFlag == 1) {
				ttflag = 0;
   				pubvar.WantToLogut = true;
   				// The online count is lowered but never below zero, and is then sent to
   				// LoginOnline as a string.
   				if (pubvar.numOnLine > 0) {
		    		pubvar.numOnLine--;
		    	}
				// Both coroutines start together, and myWait does not wait for Logout, so the
				// buttons return after five seconds even if LoginOnline is still running.
				StartCoroutine(Logout());
				StartCoroutine(myWait());
			}
			else {
				Application.Quit();		
			}								
		}
        pubvar.LowTitle2 (guiStyle);
	}
	/// <summary>
	/// Sends the logout and, once LoginOnline has ended, shows whether it went through.
	/// </summary>
	IEnumerator Logout(){
		yield return StartCoroutine(myPubvar.LoginOnline(pubvar.numOnLine.ToString()));
		// WantToLogut was set true before this coroutine started; if it is false once LoginOnline
		// ends, LoginSuccessFlag is left unchanged.
		if (!pubvar.WantToLogut) {
			pubvar.myMsg = pubvar.StrTable[138];
		}
		else {
			// Clearing the flag changes what both buttons do: back then leads to MainScene, and
			// the second button quits.
			pubvar.LoginSuccessFlag = 0;
			pubvar.myMsg = pubvar.StrTable[17];
		}
	}
	IEnumerator myWait(){
    	yield return new WaitForSeconds(5);
    	ttflag = 1;
    } 
}
