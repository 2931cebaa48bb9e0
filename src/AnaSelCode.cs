/*
 * Draws a scaled menu of up to eight analysis buttons and loads the matching scene, anaP1 to
 * anaP8, after storing the choice in pubvar.anaSelectItem. A button appears only when its
 * pubvar.toggleTxt slot is true. All shared state lives in static pubvar fields, so the chosen
 * item and the dialog flags stay readable after the next scene loads. A back button opens a yes/no
 * window through the pubvar instance, and pubvar.MyYesBtn being set returns to selecttestScene.
 * Start must run before OnGUI so that the scale and the dialog flag are set.
 */
using UnityEngine;

public class AnaSelCode : MonoBehaviour {
	
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t1Icon;
	public Texture2D t2Icon;
	public Texture2D t3Icon;
	public Texture2D t4Icon;
	public Texture2D t5Icon;
	public Texture2D t6Icon;
	public Texture2D t7Icon;
	public Texture2D t8Icon;
	
	public GUISkin testGUIskin;
	
    /// <summary>
    /// This instance is used only for its instance methods AdjScale and myDrawYNWin; every other
    /// pubvar member read here is static.
    /// </summary>
    private pubvar myPubvar = new pubvar();
	private GUIStyle guiStyle = new GUIStyle();
    private GUIStyle guiStyle2 = new GUIStyle();
	
	// Use this for initialization
	void Start () {
		// Screen width is stored before AdjScale is called; the selection is then reset to 0 and
		// the yes/no window closed, so each visit starts with nothing chosen.
		pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();  
        pubvar.anaSelectItem = 0;
       	pubvar.MyYNdiag = false;
	}
	
	/// <summary>
	/// Cancels every quit request while this scene is active, so the application cannot be closed
	/// from this screen.
	/// </summary>
	void OnApplicationQuit(){
    	Application.CancelQuit();
    }
	// Update is called once per frame
	void Update () {
	}
	void Awake(){
	}
	void OnGUI () {	
		// Scaling is applied first so that every rectangle below scales together around
		// pubvar.pivotPoint; those rectangles use a fixed layout offset horizontally by
		// pubvar.deltaW.
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);	
		GUI.skin = testGUIskin;
        GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, 
                                 pubvar.baseH), p2Texture);
        GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);
		
        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.fontSize = 24;
        guiStyle.wordWrap = false;
  		guiStyle.normal.textColor = pubvar.myBlue;					
  		GUI.Label (new Rect (pubvar.deltaW + 250, 50, 600, 100), 
                   pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		
		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect (pubvar.deltaW, 155, pubvar.baseW, 45), 
		           pubvar.StrTable[44], guiStyle);		
	    // GUIStyle is a reference type, so this aliases the skin's own button style; the font size
	    // and alignment set through guiStyle2 change that style for every button drawn with it.
	    guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 14;
 		guiStyle2.alignment = TextAnchor.MiddleLeft;
		// The skin's default button text colour is saved so it can be restored after the
		// per-button colour changes below.
		Color defColor = GUI.skin.button.normal.textColor;

// Analysis	1		
		if (pubvar.toggleTxt[1]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + pubvar.baseW/9, 
		                             200, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t1Icon)))
        		{ 
				// The choice is stored before LoadLevel so that the static value is still there
				// once the next scene is running.
				pubvar.anaSelectItem = 1;
				if (pubvar.toggleTxt[1]) {
					Application.LoadLevel("anaP1");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	2		
		if (pubvar.toggleTxt[2]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + pubvar.baseW/9, 
		                             310, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t2Icon)))
        		{ 
				pubvar.anaSelectItem = 2;
				if (pubvar.toggleTxt[2]) {
					Application.LoadLevel("anaP2");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}		
// Analysis	3		
		if (pubvar.toggleTxt[3]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + pubvar.baseW/9, 
		                             420, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t3Icon)))
        		{ 
				pubvar.anaSelectItem = 3;
				if (pubvar.toggleTxt[3]) {
					Application.LoadLevel("anaP3");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	4		
		if (pubvar.toggleTxt[4]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + pubvar.baseW/9, 
		                             530, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t4Icon)))
        		{ 
				pubvar.anaSelectItem = 4;
				if (pubvar.toggleTxt[4]) {
					Application.LoadLevel("anaP4");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	5		
		if (pubvar.toggleTxt[5]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + 5*pubvar.baseW/9, 
		                             200, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t5Icon)))
        		{ 
				pubvar.anaSelectItem = 5;
				if (pubvar.toggleTxt[5]) {
					Application.LoadLevel("anaP5");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	6		
		if (pubvar.toggleTxt[6]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + 5*pubvar.baseW/9, 
		                             310, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t6Icon)))
        		{ 
				pubvar.anaSelectItem = 6;
				if (pubvar.toggleTxt[6]) {
					Application.LoadLevel("anaP6");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	7		
		if (pubvar.toggleTxt[7]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + 5*pubvar.baseW/9, 
		                             420, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t7Icon)))
        		{ 
				pubvar.anaSelectItem = 7;
				if (pubvar.toggleTxt[7]) {
					Application.LoadLevel("anaP7");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
// Analysis	8		
		if (pubvar.toggleTxt[8]) {
   			GUI.skin.button.normal.textColor = defColor;
			if (GUI.Button (new Rect (pubvar.deltaW + 5*pubvar.baseW/9, 
		                             530, pubvar.baseW/3, 100),
		                 new GUIContent (string.Empty, t8Icon)))
        		{ 
				pubvar.anaSelectItem = 8;
				if (pubvar.toggleTxt[8]) {
					Application.LoadLevel("anaP8");
				}			
			}			
		}
		else {
			GUI.skin.button.normal.textColor = Color.gray;
		}
		// Restores the saved colour so the back button, and the skin in later frames, are not left
		// gray.
		GUI.skin.button.normal.textColor = defColor;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;		
		// The back button only opens the yes/no window; leaving happens later, once
		// pubvar.MyYesBtn is seen set.
		if (GUI.Button (new Rect (pubvar.deltaW + 412, 640, 200, 50),
		            pubvar.StrTable[0], guiStyle2)) 
		{
			pubvar.MyYNdiag = true;
		}
		// The window is redrawn on each frame while MyYNdiag is true, with the prompt from
		// StrTable[168] placed into the shared myMsg first.
		if (pubvar.MyYNdiag) {
			pubvar.myMsg = pubvar.StrTable[168];
	        myPubvar.myDrawYNWin();
		}
        if (pubvar.MyYesBtn) {
        	// The flag is cleared before loading so it is not still set when later OnGUI calls or
        	// other scenes read it.
        	pubvar.MyYesBtn = false;
			Application.LoadLevel("selecttestScene");		
        }
        pubvar.LowTitle2 (guiStyle);
	}

}
