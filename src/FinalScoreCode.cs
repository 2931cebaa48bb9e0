/*
 * Builds and shows the end-of-test result screen for eight subjects and uploads the scores. Awake
 * reads the shared per-subject counts and times in pubvar. It writes each subject's rounded score,
 * time and pass mark into one rich-text string, then totals them into column 0 of the shared oxs
 * array. It starts the upload unless an earlier visit already sent the scores. OnGUI draws that
 * string and picks its buttons from the upload outcome, the mode and the pass count, while
 * SaveScoreToDB posts the scores and sets the flags OnGUI reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FinalScoreCode : MonoBehaviour {

	//PubVar
	pubvar myPubvar = new pubvar();
	HHFtimer myTimer = new HHFtimer();
	
	/// <summary>
	/// True until an upload fails; while false and uploads are enabled, OnGUI offers a resend
	/// button, and a true value with mode 2 and six passes switches the exit button to
	/// ReConfirmScene.
	/// </summary>
	private bool sendStatus;
	
	public string finalstr;
	
	/// <summary>
	/// pass7 and pass8 need a rounded score of at least 40; pass6 counts the subjects 1 to 6 that
	/// reached 70, so 6 means all six passed.
	/// </summary>
	private bool pass7, pass8;
	private int pass6;	
	
	private int TotalScoreTmp;
	private int TotalScore1to6;
	private int TotalScore7to8;
	private int Time1to6;
	private int Time7to8;		
	private int NumTests;
	
	/// <summary>
	/// Gates the radar and bar graph buttons; a failed upload in mode 2 clears it.
	/// </summary>
	private bool showGraph;	
	
	//皇冠位
	public Texture2D specIcon;	
	//圖、顯示介面
	public Texture2D p2Texture;
	public GUISkin testGUIskin;//皮
	//Btn
	public string stringOfKeyin;	
	public Texture2D btnTexturebar1, btnTextureradar1;	
	
	private GUIStyle guiStyle = new GUIStyle();	
	private GUIStyle guiStyle2 = new GUIStyle(); //for Button
	
	private string myMsg2 = string.Empty;
	
	// Use this for initialization
	void Start () {
			myPubvar.AdjScale();		//for xinit();  
			sendStatus = true;
	}//start
	
	/// <summary>
	/// Cancels each quit request Unity raises, so the application keeps running.
	/// </summary>
	void OnApplicationQuit() {
        Application.CancelQuit ();
    }//end of OnApplicationQuit
	
		
	void Update () {

	}//update
	
	void Awake () {
		// Runs on every load of this scene, so all flags and totals restart from zero before the
		// loop rebuilds them.
		pass7 = false; pass8 = false;
		pass6 = 0;
		
		//時間
		finalstr = pubvar.myServerDate + " " + pubvar.myServerTime + "(" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ") " + pubvar.StrTable[121] + "\n";
		// In mode 2, two extra header lines carry atxt2 and atxt1 after their labels.
		if (pubvar.xmode == 2) {
			finalstr += pubvar.StrTable[4]+pubvar.atxt2+"\n";
			finalstr += pubvar.StrTable[3]+pubvar.atxt1+"\n";
		}
		//所有簡化式在跳回讀取成績時需重新計算
			pubvar.oxs[0, 0] = 0; pubvar.oxs[2, 0] = 0;	
			Time1to6 = 0; Time7to8 = 0;
			
			TotalScoreTmp = 0; 
			TotalScore1to6 = 0; TotalScore7to8 = 0;
			NumTests = 0;		
				
			// Subjects are columns 1 to 8 of oxs: row 0 is the count that earns score, row 1 the
			// other answered count, row 2 the time passed to timeStr; column 0 holds the grand
			// score and grand time.
			for (int i = 1; i <= 8; i++) {
				// A selected subject counts toward NumTests; it is complete when row 0 plus row 1
				// equals mypicknum minus 1, so 10 picks means 9 answered.
				if (pubvar.toggleTxt[i]) {	NumTests++;//受測的科目數
					//受測且完成
					if (pubvar.oxs[0, i] + pubvar.oxs[1, i] == (pubvar.mypicknum[i] - 1)) {
						// The score is rounded. For example, 7 right with mypicknum 10 gives
						// 700 / 9 = 77.8, so 78.
						TotalScoreTmp += Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1));
						// Subjects 1 to 6 and 7 to 8 keep separate subtotals and times for the two
						// summary lines.
						if (i >= 1 && i <= 6) {
							TotalScore1to6 += Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1));
							Time1to6 += pubvar.oxs[2, i];
						} else {
							TotalScore7to8 += Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1));
							Time7to8 += pubvar.oxs[2, i];
						}
						finalstr += pubvar.StrTable[58] + i + pubvar.StrTable[59];
						finalstr += "<color=blue>" + string.Format("{0,3:###}", (Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1)).ToString())) + "</color>";
							finalstr += pubvar.StrTable[166] + pubvar.StrTable[60] + myTimer.timeStr(pubvar.oxs[2, i]) + " ";
						
						// Subjects 7 and 8 pass at 40 and subjects 1 to 6 at 70, so a score of 55
						// passes subject 7 but fails subject 3.
						if (i == 7 || i == 8) {
							if (i == 7) {
								pass7 = (Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1)) >= 40);
								finalstr += pass7 ? pubvar.StrTable[160] : pubvar.StrTable[161];
							}//i == 7
							if (i == 8) {
								pass8 = (Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1)) >= 40);
								finalstr += pass8 ? pubvar.StrTable[160] : pubvar.StrTable[161];
							}//i == 8
						} else {
							finalstr += (Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1)) >= 70) ? pubvar.StrTable[160] : pubvar.StrTable[161];
							pass6 +=(Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1)) >= 70) ? 1 : 0;
						}
						// Column 0 sums the same rounded scores as TotalScoreTmp, so the uploaded
						// sTotal matches the printed grand score.
						pubvar.oxs[0, 0] += Mathf.RoundToInt(100f * pubvar.oxs[0, i] / (pubvar.mypicknum[i] - 1));
						pubvar.oxs[2, 0] += pubvar.oxs[2, i];
						
					} else {//受測且未完成
						finalstr += pubvar.StrTable[58] + i + pubvar.StrTable[61] + myTimer.timeStr(pubvar.oxs[2, i]);
						
						// An unfinished subject's counts are cleared, so the upload sends 0 for
						// it, while its time still counts in the grand and group totals.
						pubvar.oxs[0, i] = 0;	pubvar.oxs[1, i] = 0;
						pubvar.oxs[2, 0] += pubvar.oxs[2, i];
						if (i >= 1 && i <= 6) {
							// Zeroes the group subtotal built up so far; subjects completed later
							// in the loop add to it again.
							TotalScore1to6 = 0;
							Time1to6 += pubvar.oxs[2, i];
						} else {
							TotalScore7to8 = 0;
							Time7to8 += pubvar.oxs[2, i];
						}						
						
					}
									
				} else { //不受測
					// An unselected subject only gets a line of text and adds nothing to totals,
					// times or NumTests.
					finalstr += pubvar.StrTable[58] + i + pubvar.StrTable[62];
				}
			}
										
			// All eight passed adds one closing line; six passed with 7 or 8 failed adds another;
			// fewer than six passes adds none.
			if (pass7 && pass8 && pass6 == 6) {
				if (pubvar.xmode == 2) finalstr += "\n" + pubvar.StrTable[162] + pubvar.StrTable[164] + pubvar.StrTable[165];
				else finalstr += "\n" + pubvar.StrTable[202];
			}
			if (!pass7 || !pass8) {	
				if (pass6 == 6) {
					if (pubvar.xmode == 2) finalstr += "\n" + pubvar.StrTable[162] + pubvar.StrTable[163] + pubvar.StrTable[165];
					else finalstr += "\n" + pubvar.StrTable[201];
				}
			}
			
			//總結果
			finalstr += "\n" +  pubvar.StrTable[63] + "<color=blue>" + string.Format("{0,3:###}", TotalScoreTmp.ToString()) + "</color>"  + pubvar.StrTable[167].Substring(0,4) + (100*NumTests).ToString() + pubvar.StrTable[167].Substring(7, 2);
			finalstr += pubvar.StrTable[64] + myTimer.timeStr(pubvar.oxs[2,0]);										
			// The group lines always print maxima of 600 and 200, however many subjects were
			// tested, unlike the grand line above, which prints 100 per tested subject (3 tested
			// gives 300).
			finalstr += "\n" + pubvar.StrTable[203] + "<color=blue>" + string.Format("{0,3:###}", TotalScore1to6.ToString()) + "</color>"  + pubvar.StrTable[167].Substring(0,4) + (100*6).ToString() + pubvar.StrTable[167].Substring(7, 2);
			finalstr += pubvar.StrTable[205] + myTimer.timeStr(Time1to6);
			finalstr += "\n" + pubvar.StrTable[204] + "<color=blue>" + string.Format("{0,3:###}", TotalScore7to8.ToString()) + "</color>"  + pubvar.StrTable[167].Substring(0,4) + (100*2).ToString() + pubvar.StrTable[167].Substring(7, 2);
			finalstr += pubvar.StrTable[205] + myTimer.timeStr(Time7to8);	
												
			showGraph = true;				
		
		pubvar.cal_grphData();//取得各科圖形資訊
		// Mode 2 always uploads, and other modes upload only when the grand score is not 0; the
		// ScoreAlreadySent check stops a resend when this scene reloads after the analysis or
		// graph scenes, which set that flag.
		if (pubvar.oxs[0, 0] != 0 && pubvar.xmode != 2 || pubvar.xmode == 2) {	//送至雲端資料函
			if (!pubvar.ScoreAlreadySent) StartCoroutine(SaveScoreToDB());
		} //!=0
		
	}//awake
	
	/// <summary>
	/// Layout is in base-screen units offset by deltaW, scaled by pubvar.scale about
	/// pubvar.pivotPoint.
	/// </summary>
	void OnGUI () {	//OnGUI
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
		
		GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH),p2Texture);	//底圖 02
		GUI.DrawTexture(new Rect(pubvar.deltaW+910, 70, 60, 60),specIcon);//皇冠位
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label (new Rect(pubvar.deltaW+250,55,600,40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		guiStyle.fontSize = 36;
		GUI.Label (new Rect(pubvar.deltaW+330,105,350,40), pubvar.StrTable[65], guiStyle);
		
		// guiStyle is shared by every label, so each label sets its size, alignment and colour
		// first; rich text lets the colour tags in finalstr render.
		guiStyle.richText = true;
		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.fontSize = 20;
		guiStyle.wordWrap = true;
		GUI.Label (new Rect(pubvar.deltaW+40, 160, pubvar.baseW-80, 475), finalstr, guiStyle);
		
		guiStyle.fontSize = 16;//16
		guiStyle.wordWrap = true;
		// Upload messages show in red; the colour is then changed again before LowTitle2 reuses
		// the style.
		guiStyle.normal.textColor = Color.red;
		GUI.Label (new Rect(pubvar.deltaW+40, 530, pubvar.baseW-60, 80), myMsg2, guiStyle);
		guiStyle.normal.textColor = pubvar.mycolor6;
		//Button
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		
		// Resend appears only after a failed upload and clears the old message before retrying.
		if (!sendStatus && pubvar.upLoadFlag) {
			if(GUI.Button(new Rect(pubvar.deltaW+412, 625, 200, 50), pubvar.StrTable[159], guiStyle2)) { 
				myMsg2 = string.Empty;
				StartCoroutine(SaveScoreToDB());
			}//!
		}
		if (sendStatus && pubvar.xmode == 2 && pass6 == 6) {
			//清設定，回startscene
			if(GUI.Button(new Rect(pubvar.deltaW+718, 625, 200, 50), pubvar.StrTable[0], guiStyle2)) {
				Application.LoadLevel("ReConfirmScene");
			}//!
		} else {
			
			if(GUI.Button(new Rect(pubvar.myScreenW - (pubvar.myScreenW / 6 + 45), 625, pubvar.myScreenW / 6, 50), pubvar.StrTable[0], guiStyle2)) {
			    
				// Leaving for test selection clears counts and times in all nine columns,
				// including the totals in column 0.
				for (int i = 0; i <= 8; i++) {
					pubvar.oxs[0, i] = 0; pubvar.oxs[1, i] = 0; pubvar.oxs[2, i] = 0;					
				}
				Application.LoadLevel("selecttestScene");
			}//!
			
			// Each side trip marks the score as sent, so Awake does not upload again when this
			// scene reloads.
			if (pubvar.anaFlag && GUI.Button(new Rect(pubvar.deltaW+106, 625, 200, 50), pubvar.StrTable[66], guiStyle2)) { pubvar.ScoreAlreadySent = true; Application.LoadLevel("anasel"); }//課程分析		
			if (showGraph) {
				if(GUI.Button(new Rect(pubvar.myScreenW - (pubvar.myScreenW / 6 + 45), 505, pubvar.myScreenW / 6, 50), new GUIContent(string.Empty, btnTextureradar1))) { pubvar.ScoreAlreadySent = true; Application.LoadLevel("radargraph6"); }//雷達圖
				if(GUI.Button(new Rect(pubvar.myScreenW - (pubvar.myScreenW / 6 + 45), 565, pubvar.myScreenW / 6, 50), new GUIContent(string.Empty, btnTexturebar1))) { pubvar.ScoreAlreadySent = true; Application.LoadLevel("bargraph6"); }//長條圖			
			}//showGraph
		}//!sendStatus	
		guiStyle.wordWrap = false;
		
		pubvar.LowTitle2(guiStyle);
		
	}//OnGUI
	
	
	/// <summary>
	/// Does nothing unless upLoadFlag is set. Each sN field recomputes the rounded score, so
	/// unfinished subjects, whose counts Awake cleared, send 0.
	/// </summary>
	IEnumerator SaveScoreToDB() {
		if(pubvar.upLoadFlag) {
   			WWWForm form = new WWWForm();
			form.AddField("permit_ID", pubvar.myPermit_ID);
			form.AddField("auth_ID", "0");
			form.AddField("xgrade", pubvar.myGrade);
			
			form.AddField("s1", Mathf.RoundToInt (100f * pubvar.oxs [0,1] / (pubvar.mypicknum [1]-1)));
			form.AddField("s2", Mathf.RoundToInt (100f * pubvar.oxs [0,2] / (pubvar.mypicknum [2]-1)));
			form.AddField("s3", Mathf.RoundToInt (100f * pubvar.oxs [0,3] / (pubvar.mypicknum [3]-1)));
			form.AddField("s4", Mathf.RoundToInt (100f * pubvar.oxs [0,4] / (pubvar.mypicknum [4]-1)));
			form.AddField("s5", Mathf.RoundToInt (100f * pubvar.oxs [0,5] / (pubvar.mypicknum [5]-1)));
			form.AddField("s6", Mathf.RoundToInt (100f * pubvar.oxs [0,6] / (pubvar.mypicknum [6]-1)));
			form.AddField("s7", Mathf.RoundToInt (100f * pubvar.oxs [0,7] / (pubvar.mypicknum [7]-1)));
			form.AddField("s8", Mathf.RoundToInt (100f * pubvar.oxs [0,8] / (pubvar.mypicknum [8]-1)));
			
			form.AddField("sTotal", pubvar.oxs[0,0]);
			form.AddField("xSpent", myTimer.timeStr(pubvar.oxs[2,0]));
			// Mode 2 sends atxt1, atxt2 and atxt3, while other modes send the same keys empty, so
			// the form always carries the same fields.
			if (pubvar.xmode == 2) {
				form.AddField("xCert", pubvar.atxt1);
				form.AddField("xinvigi",pubvar.atxt2);
				form.AddField("xfive", pubvar.atxt3);
			} else {
				form.AddField("xCert", string.Empty);
				form.AddField("xinvigi", string.Empty);
				form.AddField("xfive", string.Empty);			
			}
			
			WWW www = new WWW(pubvar.SaveScoreURL, form);
		
			yield return www;
			
			// A transport error and a reply starting with '-' are both failures: sendStatus false
			// brings up the resend button, and mode 2 also hides the graphs and saves a
			// screenshot.
			if(!string.IsNullOrEmpty (www.error)) {
				sendStatus = false;
				
				if (pubvar.xmode == 2) {
					showGraph = false;
					
				   	string title = pubvar.myTitlePath.Replace("\n", " ");
				   	// The file name joins the title, date and user with three two-character slices
				   	// of myServerTime at 0, 3 and 6, so a time like "14:05:09" becomes 140509.
				   	string xpath = title+pubvar.myServerDate+pubvar.myUserName+pubvar.myServerTime.Substring(0,2)+pubvar.myServerTime.Substring(3,2)+pubvar.myServerTime.Substring(6,2)+".PNG";
					Application.CaptureScreenshot (myPubvar.pathForDocumentsFile (xpath));
					myMsg2 += pubvar.StrTable[68] + myPubvar.pathForDocumentsFile(string.Empty);
				}
				
				if (pubvar.xmode != 2) {
					myMsg2 += pubvar.StrTable[170];
				}
				
			} else {
				string tmp = www.text;
				// StrTable[67] replaces any earlier message before the outcome text is appended.
				myMsg2 = pubvar.StrTable[67];
				
				if (tmp[0] == '-') {
					sendStatus = false;	
				
					if (pubvar.xmode == 2) {
						showGraph = false;
						string title = pubvar.myTitlePath.Replace("\n", " ");
                        string xpath = title + pubvar.myServerDate + pubvar.myUserName + pubvar.myServerTime.Substring(0, 2) + pubvar.myServerTime.Substring(3, 2) + pubvar.myServerTime.Substring(6, 2) + ".PNG";
					   	Application.CaptureScreenshot (myPubvar.pathForDocumentsFile (xpath));					
						myMsg2 += pubvar.StrTable[68] + myPubvar.pathForDocumentsFile(string.Empty);
					}

                    if (pubvar.xmode != 2) {
						myMsg2 += pubvar.StrTable[170];
					}
					
				} else {
					// Success re-enables the graphs and sets ScoreAlreadySent, so later visits to
					// this scene skip the upload.
					showGraph = true;
					sendStatus = true;
					pubvar.ScoreAlreadySent = true;
					myMsg2 += pubvar.StrTable[69];
				}
			}
		
		}//!
	}//SaveScoreToDB
	
	//for not server move
	public IEnumerator getLastScore() {
			
		// Posts the identity fields and fills pubvar.LastScrt1 to 8 and LastScrSpt from the reply;
		// LastScrt1 becomes -2 on a transport error and -1 when the reply has four characters or
		// fewer.
		string tmp2 = string.Empty;
			
			
		WWWForm form = new WWWForm();
			
		form.AddField("permit_ID", pubvar.myPermit_ID);
		form.AddField("xgrade", pubvar.myGrade);
		form.AddField("certscodeid", pubvar.atxt1);
		form.AddField("invigilator", pubvar.atxt2);
		form.AddField("LastFive", pubvar.atxt3);
				
		WWW www = new WWW(pubvar.getLastScoreURL, form);
		
		yield return www;
        {
			if(www.error != null) {
        		pubvar.LastScrt1 = -2;
			} else {
				tmp2 = www.text;

				if(tmp2.Length > 4) {
					// Drops two characters from each end, splits on commas, then trims one
					// character from each end of fields 0 to 2 and 11; fields 3 to 10 become the
					// eight scores and field 11 the time text.
					tmp2=tmp2.Substring(2,tmp2.Length-4);
					
					char[] delimiter = {','};					//使用","分割
					string[] words = tmp2.Split(delimiter);						
					
					for (int j=0; j<3; j++) {
						words[j] = words[j].Substring(1,words[j].Length-2);
					}
					words[11] = words[11].Substring(1,words[11].Length-2);
						
					pubvar.LastScrt1 = int.Parse(words[3]);
					pubvar.LastScrt2 = int.Parse(words[4]);
					pubvar.LastScrt3 = int.Parse(words[5]);
					pubvar.LastScrt4 = int.Parse(words[6]);
					pubvar.LastScrt5 = int.Parse(words[7]);
					pubvar.LastScrt6 = int.Parse(words[8]);
					pubvar.LastScrt7 = int.Parse(words[9]);
					pubvar.LastScrt8 = int.Parse(words[10]);
					
					pubvar.LastScrSpt = words[11];

				} else {
					pubvar.LastScrt1 =  -1;
				}									
			}//!
		}
	}//_end of IEnumerator getLastScore
		
}//class
