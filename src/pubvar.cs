/*
 * Holds the program's shared state as static fields of a partial class: display titles, the
 * message table, per-test settings, server URLs, colors, textures, and the flags and scores that
 * screens read and write. No logic runs here. Every value comes from a static field initializer,
 * and C# runs those in textual order the first time the type is used. Several arrays are sized
 * from fields declared above them (myint, myintDia, mypicknum), so those fields must stay above
 * the arrays that use them. The per-test arrays share a nine-slot layout: slot 0 is the PK entry
 * and slots 1 to 8 line up with P1 to P8 in testTitles.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class pubvar
{
    public static string VerStr = "Ver.10012021";

	/// <summary>
	/// Uses Unity rich-text markup for the color and a line break, so it only renders as intended
	/// in a text component with rich text enabled; myTitlePath below is the same title as plain
	/// text on one line.
	/// </summary>
	public static string myTitle="PELC \n<color=#aa07b1>Fundamental基礎級</color>";
    public static string myTitlePath = "PELC Fundamental基礎級";
    public static string myTitle2 = "PELC";
    /// <summary>
    /// These constants fix the largest sentence and dialog IDs, and every ID-indexed array below is
    /// sized from them, so changing one resizes all those arrays together.
    /// </summary>
    public const int sntMaxFixedID = 703;
    public const int diaMaxFixedID = 249;
    /// <summary>
    /// Non-const copies of the constants; myint and myintDia are computed from them once at type
    /// initialization, so assigning TotalNumVoc or TotalNumDialog later does not resize mydic,
    /// mydialog or IdMap.
    /// </summary>
    public static int TotalNumVoc = sntMaxFixedID;
    public static int TotalNumDialog = diaMaxFixedID;
    public static int myGrade = 7171;
    public static int authBit = 12;
    public static string[] authCode = { "b", "j", "Z", "z" };
    public const int NumOfBars1 = 8;
    public const int NumOfQuestionsPerTest = 20;
    /// <summary>
    /// Nine titles: index 0 is the PK test and indices 1 to 8 are P1 to P8, matching the slots of
    /// timeLimit, mypicknum, toggleTxt, grphScores and the second dimension of oxs.
    /// </summary>
    public static string[] testTitles = new string[] 
    { "PK測驗" ,
        "P1 Sentence Test #1 Look at photograph and/or statements"
        , "P2 Sentence Test #2 Listen and respond"
        , "P3 Sentence Test #3 Read native language and select answer by listening" 
        , "P4 Short Talk #1 Listen to dialogue and then respond"
        , "P5 Short Talk #2 Read and listen to dialogue then respond"
        , "P6 Short Talk #3 Listen to dialogue then respond by listening"
        , "P7 Writing #1 Listen then write in English"
        , "P8 Writing #2 Translate then write in English"
    };
    public static string myBrandNm = "PVQC";
    public static string myCmpNm = "Contoso";
    public static string myMsg = "歡迎光臨Contoso系統!";

    /// <summary>
    /// Screen text is looked up by position, as the trailing index comments show, so inserting or
    /// removing an entry shifts every later index; new entries go just before the closing empty
    /// string, which currently sits at index 206.
    /// </summary>
    public static string[] StrTable = new string[]
    {
    "返回"  //0
      , "本測驗餘時:"  //1    
      , "本測驗耗時:"  //2
      , "認證碼:"  //3   
      , "監考員帳號:" //4    
      , "考生身份證末5碼:" //5
      , "Email或Password不可是空的、不可包含空格(space)、Email必須包含@與句點(.)"   //6
      , "連接中，請稍候..."  //7
      , "Login"  //8   
      , "Quit"	//9   
      , "Goto server"     //10
      , "您已經輸入認證碼，表示是正式檢測，您還必須輸入「監考員帳號」與您自己的「身份證末5碼」。" //11
      , "「認證碼」必須輸入「剛好15碼」，「身份證末5碼」必須輸入「剛好5碼」，請檢查您輸入的碼數是否正確。"   //12
      , "您輸入的認證碼錯誤。"  //13
      , "認證碼有問題。"  //14
      , "網路或server回應錯誤，請確認網路是連通的。"  //15    
      , "查無此Email帳號，請確認Email正確後，再次按Login鈕。" //16     
      , "Logout成功，為確保網路回應成功，\n請等候5秒後，再次按【Quit】鈕。" //17
      , "密碼正確。"
      , "認證碼已經超出授權期間：\n" //19
      , "現在不能使用，因為認證碼授權使用的時段是：" //20
      , "認證碼的授權數量是" //21
      , "，目前已經額滿了。"      //22
      , "授權日期有效。" //23
      , "授權碼OK。" //24
      , "歡迎"  //25
      , "已經重複登入，必須由公司處理後，才能使用，請與公司連絡。"  //26    
      , "您的帳號還沒有開通授權使用此軟體。"  //27    
      , "您的帳號開通授權不是此軟體，是其他軟體。"  //28    
      , "授權日期已經過期，請與公司連絡。"  //29
      , "密碼不正確。"  //30   
      , "請選取測驗" //31
      , "OK" //32
      ,"Quit"  //33  
      ,"題目:"   //34 
      ,"答題區(",   //35
      "送出此答案", //36
      "對:",  //37
      "題  錯:",   //38
      "題  第",   //39
      "題",   //40
      "Stop Test",   //41
      "Next Test",   //42
      "看成績",   //43
      "查答案請選取測驗",   //44
      "題目:第",  //45
      "只看答錯的",  //46
      "本題",  //47
      "答對。",  //48
      "答錯。",   //49
      "答案是:",   //50
      "您的回答是:",   //51
      "上一題",   //52
      "已經是第1題",   //53
      "下一題",   //54
      "已是最後一題",  //55
      "測驗:[",   //56
      "測評系統",   //57
      "\n測驗",   //58
      "成績:",   //59
      "，使用時間:",   //60
      "沒做完100%，成績:0，使用時間:",   //61
      "沒有選取。",   //62
      "總成績:",   //63
      "  總用時:",   //64
      "總成績",   //65
      "查答案",   //66
      "離開本畫面成績將清除。\n",   //67
      "成績上傳失敗!請先確認網路正常連網，然後按下【再上傳成績】鈕，若登入後台(Goto server)\n發現成績未成功上傳時，請監考員協助將儲存於本軟體安裝所在位置的成績畫面檔案留存備查。\n(檔名：科目+日期+考生名+時間)",//68
      "成績上傳成功!",   //69
      "，估計單詞量:",   //70
      "網路有點慢、或沒連網，請再按一次Login後，等5秒試試看。",   //71
      "免費試用",  //72  
      "手機號:",   //73
      "Email:",   //74
      "密碼:",   //75
      "姓名:",   //76
      "請輸入下列資料",   //77
      "完成註冊可獲得免費三天試用。",   //78
      "註冊",   //79
      "不可是空的",   //80
      "註冊成功，已經同時開通[相同等級]的[測評]與[學評]系統，請開始使用本系統",  //81
      "註冊失敗，可能是手機號、email已經有人註冊過，請更正後，重新註冊。",  //82
      "網路商店",  //83
      "教學影片",  //84
      "加公司的LINE",  //85
      "必須全部是數字，且至少10個數字。",   //86
      "題",  //87
      "網路有點慢、或沒連網，造成連網失敗。", //88
      "還剩:",  //89
      "用了:",  //90
      "您機器上的[已學單詞總數+已刪除單詞數]=",  //91
      ",與後台的數值不同，請將此畫面截圖下來，傳給公司，為您解決此問題。",  //92
      "找不到學習紀錄檔案", //93
      "。若是第一次使用，請執行初始化。",  //94
      "天後複習", //95
      "維護功能", //96
      "初始化", //97
      "備份學習資料", //98
      "備份完成!", //99
      "還原學習資料", //100
      "沒有備份資料，無法還原!", //101
      "還原完成!", //102
      "題，成績:0", //103
      "您確定要初始化嗎?", //104
      "確定初始化", //105
      "初始化完成!", //106
      "刪除1K單詞表", //107
      "1K單詞表已經刪除!", //108
      "恢復所有刪除單詞", //109
      "已經恢復所有刪除單詞!", //110
      "數量:", //111
      "產生已學詞數", //112
      "您設定的數值不合理，不可大於", //113
      "完成產生已學詞數!", //114
      "聽音速讀", //115
      "刪掉這詞", //116
      "上一詞", //117
      "第一詞", //118
      "下一詞", //119
      "最後一詞", //120
      "測驗", //121
      "學新詞彙", //122
      "智慧複習", //123
      "已經無新詞彙", //124
      "無需複習", //125
      "已學數量:", //126
      "需複習量:", //127
      "已刪除量:", //128
      "每批數量:", //129
      "調出已經刪掉的詞", //130
      "維護", //131
      "學習場",  //132
      "答題區(", //133
      "),題數:", //134
      ",練習次數:", //135
      "練習結束，請進行測驗。", //136
      "答錯，請重新輸入。", //137
      "Logout失敗，請確認網路是連通的，再次按Quit鈕。", //138
      "秒數:", //139
      ">>",  //140
      "保存密碼", //141
      "送出此答案", //142
      "本測驗結束，返回最後一題畫面後，\n請按「Next Test」或「看成績」鈕進入下一項測驗。", //143
      "看答案",  //144
      "請看答案!", //145
      "第", //146
      ",連", //147
      "題無人錯", //148
    "請作答!", //149
      "請停止作答!", //150
      "長度=", //151
      "(全部)", //152
      "<color=red>聲音最多唸兩次，之後就不再唸了，請慎用。</color>", //153        
      "授權碼長度不足，請將此畫面截圖下來，傳給公司，為您解決此問題。", //154
      "您確定放棄本次所有成績不上傳嗎？任何一項選取的測驗沒有完成100%的測驗時，視為非正式測驗，成績將不會上傳。", //155
    "Yes", //156
    "No", //157
      "請先於上方答題區按一下，再開始輸入英文句子，\n作答完成後按「送出此答案」鈕、或按下鍵盤的Enter鍵。\n按下<color=red>F10</color>鍵可唸出聲音。", //158
      "再上傳成績", //159
      "通過", //160
      "<color=red>未通過</color>", //161
    "<color=red>恭喜您通過", //162
    "英文聽力檢測!!", //163
    "聽寫(Listen and Write)能力檢測!!", //164
    "請儘速與本檢定各區服務代表聯繫繳費申請證書。</color>", //165            
     "分(滿分100分)", //166
     "分(滿分xxx分)", //167
     "返回選擇畫面後，將無法再查看本次測驗的作答內容，您確定要結束本功能嗎?", //168
     "沒有選做", //169
     "成績上傳失敗！請先確認網路正常連線，然後按下【再上傳成績】鈕重新上傳。", //170
     "Helps & Directions", //171
    "您輸入的監考員email不存在。", //172
    "考前再確認事項", //173
    "以上確認無誤", //174
    "證書姓名預覽：", //175
    "考試科目/級別：", //176
    "(※若原報名註冊資料有誤需修正或有特殊需求者，請於考試當天速洽國際證書代辦單位提出【考生資料修正】申報作業。\n若未提出則視同不需修正，成績通過且已繳費者將依照上列資料核發證書，後續如需修改姓名將另收取手續費。)", //177
    "考後離場前再確認事項", //178
    "1.後台Server今日接收的正式檢定成績如下：", //179
    "★若與剛才的檢定成績不符，請務必向監考員反映，以免成績遺失無法認列申請證書。", //180
    "成績我已確認完畢，有疑慮處已向監考員反映！", //181
    "2.成績通過且繳費申請證書者請留意：", //182
    "★若原報名註冊資料有誤需修正或有特殊需求者，請於考試當天速洽國際證書代辦單位提出申報作業。", //183
    "是，我已了解！", //184
    "Goto Server自行檢核成績", //185
    "查無成績", //186
    "個人資料使用授權",//187
    "我已瞭解並同意授權", //188
    "一、", //189
    "二、", //190
    "三、", //191
    "本人同意授權貴公司、辦理檢定單位、就讀學校、就讀補習班、父母、師長使用個人相關資料，辦理或運用於英文(如背單字、詞彙、句型、對話、其它等)或計算機等與其它專業類別的檢定、測驗、比賽、學習、評比、研究分析等活動之註冊、各項訊息通知、文件製作等所需一切必要及相關業務。", //192
    "貴公司應對上揭本人個人資料保密，除非經過本人允許才能公開或符合以下情況：\n1.經由合法公開的途徑。\n2.為免除本人生命、身體、健康、自由或財產上之危險。\n3.為保護或防衛活動相關人員或第三人的權益。\n4.為保護本活動各相關單位或其他單位之權益。", //193
    "貴公司應擔保絕不會意圖不法之所有任意出售、交換、或出租任何本人個人資料給其他團體、個人或私人企業。但有下列情形或類似之情形者，則可以提供：\n1.配合活動相關職權機關依職務需要之調查或使用。\n2.基於善意相信揭露為法律需要。\n3.為維護和改進活動服務而用於管理或保存。", //194
    "請輸入自動開通授權碼",//195
    "自動開通碼有錯誤!",//196
    "這個【自動開通碼】已經使用過，不可再用。",//197
    "分數",//198
    "雷達圖",//199
    "長條圖",//200
    "<color=red>恭喜具通過英文聽力檢測潛力，建議與本檢定各區服務代表聯繫，申請正式認證檢測。</color>",//201
    "<color=red>恭喜具通過聽寫(Listen and Write)能力檢測潛力，建議與本檢定各區服務代表聯繫，申請正式認證檢測。</color>",//202
    "聽力測驗(1-6)總成績:",//203
    "聽寫測驗(7-8)總成績:",//204
    "  用時:" ,//205
      ""
    };

    /// <summary>
    /// Adding one makes the highest ID usable as an index: 703 + 1 = 704 slots, indices 0 to 703.
    /// </summary>
    public static int myint = TotalNumVoc + 1;
    /// <summary>
    /// Integer division truncates: 703 / 2 = 351, minus 1 gives 350.
    /// </summary>
    public static int halfTotalNumVoc = TotalNumVoc / 2 - 1;
    /// <summary>
    /// 249 + 1 = 250 slots, so dialog IDs 0 to 249 are valid indices.
    /// </summary>
    public static int myintDia = TotalNumDialog + 1;
    /// <summary>
    /// One count per test slot. The mypick arrays further down read slot 1 during initialization,
    /// giving 8 * 21 = 168 entries each, so this field must stay declared above them or it would
    /// still be null at that point.
    /// </summary>
    public static int[] mypicknum = new int[] { 0, 21, 21, 21, 21, 21, 21, 11, 11 };
    public static int xitem = 0;    
    /// <summary>
    /// One visibility flag per test slot, all on at start.
    /// </summary>
    public static bool[] toggleTxt = new bool[] { true, true, true, true, true, true, true,true,true };

    /// <summary>
    /// Ten parallel arrays, each myint (704) long, so entry n of every array describes the sentence
    /// with fixed ID n; this depends on myint already being initialized above.
    /// </summary>
    public static dicwords mydic = new dicwords(new int[myint], new int[myint], new string[myint], new string[myint], new string[myint]
        ,new string[myint], new string[myint], new string[myint], new bool[myint],new int[myint]);

    /// <summary>
    /// Thirteen parallel arrays of myintDia (250) entries, indexed by dialog ID in the same way as
    /// mydic.
    /// </summary>
    public static dialogs mydialog = new dialogs(new int[myintDia], new int[myintDia], new string[myintDia], new string[myintDia], new string[myintDia],
        new string[myintDia], new string[myintDia], new string[myintDia], new string[myintDia], new string[myintDia],
        new string[myintDia], 
        new bool[myintDia], new int[myintDia]);
    
    //8個query
    public static pickeditems mypick = new pickeditems(new int[8 * mypicknum[1]], new int[8 * mypicknum[1]], new bool[8 * mypicknum[1]], new string[8 * mypicknum[1]],
        new int[8 * mypicknum[1]], new string[8 * mypicknum[1]], new int[8 * mypicknum[1]], new string[8 * mypicknum[1]],
        new int[8 * mypicknum[1]], new string[8 * mypicknum[1]], new int[8 * mypicknum[1]], new string[8 * mypicknum[1]]);

	public static int[] myoptions = {-1,0,0,0,0,-1};
    /// <summary>
    /// Three rows of nine columns, the columns matching the nine test slots.
    /// </summary>
    public static int[,] oxs = new int[3, 9];

    /// <summary>
    /// Starts at zero and is only meaningful once a test sets it.
    /// </summary>
    public static float timeRemaining=0f;
    /// <summary>
    /// Values are in seconds, as the 5-minute and 10-minute notes match 300 and 600; slot 0 is 0
    /// for the PK entry.
    /// </summary>
    public static float[] timeLimit = new float[]{0f,300f,300f,300f,600f,600f,600f,600f,600f}; //0, 用字典字卡看圖說話(5分鐘), 複誦造句(5分鐘), 聽音辨意(5分鐘), 
                                                //聽力測驗(10分鐘), 讀力測驗(10分鐘), 聽力測驗(10分),聽力測驗(10分鐘), 寫力練習(10分鐘)];
    public static bool xEnd; //是否已經完成所有的測驗

    public static bool anaFlag = false;
    public static bool upLoadFlag = false;
    public static int anaSelectItem;
    public static string myServerDate = string.Empty;
    public static string myServerTime = string.Empty;
    public static string myUserName = string.Empty;
    public static string myEngLastNm = string.Empty;
    public static string myEngFirstNm = string.Empty;
    public static string myNmFmt = string.Empty;
    public static string stringOfEmail = string.Empty;
    public static string stringOfPwd = string.Empty;
    /// <summary>
    /// Two rows, each with sntMaxFixedID + 1 = 704 columns, so a fixed sentence ID indexes a column
    /// directly.
    /// </summary>
    public static int[,] IdMap = new int[2, sntMaxFixedID + 1];
    /// <summary>
    /// Two rows of diaMaxFixedID + 1 = 250 columns, indexed by dialog ID.
    /// </summary>
    public static int[,] IdMap2 = new int[2, diaMaxFixedID + 1];

    public static string atxt1 = string.Empty;
    public static string atxt2 = string.Empty;
    public static string atxt3 = string.Empty;

    public static int xmode = 0;//公開課檢定 正式課檢定 0:測試課 2:公開課 4:PTE 正式課
    public static string myPermit_ID = string.Empty;
    public static int checksum = 0;    
    
    /// <summary>
    /// Unlike most members, this is an instance field, so each pubvar object gets its own array.
    /// </summary>
    int[] NumRankX = new int[5];
    public static int numOnLine =0;
    public static int LoginSuccessFlag = 0;
    public static int xusedQty = 0; //產生已學詞數
    public static int yusedQtyFlag = 0; //產生已學詞數

    public static int myScreenW;

    public static Vector2 scale;
    public static Vector2 pivotPoint;

	public static bool  MyMsgBox=false;
	public static bool  MyYNdiag=false;
	public static bool  MyYesBtn=false;

    public static int numWdLearn = 100; //前端已經學過的測驗單詞數，依據授權碼。   
    public static string PKAuth;

    /// <summary>
    /// Reference layout size; deltaW is half the extra width beyond it, for example a
    /// 1280-pixel-wide screen gives (1280 - 1024) / 2 = 128.
    /// </summary>
    public static float baseW = 1024;
    public static float baseH = 768;
    /// <summary>
    /// Screen.width is read only once, when the type initializes, so a later resolution change does
    /// not update this value.
    /// </summary>
    public static float deltaW = (Screen.width - baseW) / 2;

    public static string xtarget;

    public static string xoopt1;
    public static string xoopt2;
    public static string xoopt3;
    public static string xoopt4;
    string targetAvoidStr;

    public static int LastScrt1 = 0;
    public static int LastScrt2 = 0;
    public static int LastScrt3 = 0;
    public static int LastScrt4 = 0;
    public static int LastScrt5 = 0;
    public static int LastScrt6 = 0;
    public static int LastScrt7 = 0;
    public static int LastScrt8 = 0;
    public static string LastScrSpt;
    /// <summary>
    /// Nine scores, one per test slot.
    /// </summary>
    public static int[] grphScores = new int[9];
    public static bool ScoreAlreadySent = false;

    //PHP 檔案
    public static string serverBaseAddr = System.Environment.GetEnvironmentVariable("SERVER_BASE_ADDR") ?? "https://www.contoso-tw.example";
    public static string serverBaseAddrSC = "https://www.contoso-cn.example/portal2";
    public static string HelpBaseAddr = "https://www2.contoso-world.example/directions/PELC_directions2-cht.php";
    public static string HelpBaseAddrSC = "https://www2.contoso-world.example/directions/PELC_directions2-chs.php";

    /// <summary>
    /// The URLs here and below are concatenated from serverBaseAddr once, during type
    /// initialization, after the environment variable lookup (or its fallback) has resolved;
    /// assigning serverBaseAddr afterwards leaves these strings unchanged.
    /// </summary>
    public static string serverAddr = serverBaseAddr + "/VQScore010";
    public static string LoginURL = serverBaseAddr + "/testing/loginget5th.php";
    public static string LoginURL2 = serverBaseAddr + "/VQScore/getdatetime.php";
    public static string LogoutURL = serverBaseAddr + "/testing/loginOnline.php";
    public static string getCertURL = serverBaseAddr + "/testing/getCertData.php";
    public static string saveCertURL = serverBaseAddr + "/testing/saveCertData.php";
    public static string getLastScoreURL = serverBaseAddr + "/testing/getLast8Score.php";
    public static string SetUserAgreeURL = serverBaseAddr + "/testing/SetUserAgree.php";
    public static string SetAutoAuthURL = serverBaseAddr + "/testing/AutoAuth2019a.php";
    
    //顏色
    public static Color myBlue = new Color32(7, 84, 112, 255);
    /// <summary>
    /// Color32 converts implicitly to Color by dividing each channel by 255, so 121 becomes about
    /// 0.475.
    /// </summary>
    public static Color mycolor2 = new Color32(1, 121, 209, 255);
    public static Color mycolor3 = new Color32(2, 2, 2, 255);
    public static Color mycolor4 = new Color32(82, 82, 82, 255);
    public static Color mycolor5 = new Color32(163, 54, 0, 255);
    public static Color mycolor6 = new Color32(7, 7, 7, 255);
    public static Color mycolor7 = new Color32(170, 227, 227, 255);
    
    //圖檔
    public static Texture2D aa1;
    /// <summary>
    /// These texture slots are null until other code assigns them.
    /// </summary>
    public static Texture2D aa2;
    public static Texture2D aa3;
    public static Texture2D aa4;
    public static Texture2D aa5;
    public static Texture2D aa6;

    public static string WebStoreAddr = "http://www.pcstore.com.tw/contoso-store/";
    public static string WebVideoAddr = "https://www.youtube.com/results?search_query=contoso+english";
    public static string ChatAddr = "http://line.me/ti/p/YOUR_LINE_ID";

    /// <summary>
    /// Six window flags, all false at start.
    /// </summary>
    public static bool[] MydoWindow = new bool[6];

    /// <summary>
    /// Declared after serverBaseAddr, so it still receives the resolved base address at
    /// initialization like the other server URLs.
    /// </summary>
    public static string SaveScoreURL = serverBaseAddr + "/VQScore/scoresave10.php";
    public static string saveRegURL = serverBaseAddr + "/testing/regsave.php";

    public static bool WantToLogut;

    public static int myinttmp;
    public static int CutDict = 0;

    /// <summary>
    /// Per-instance working fields rather than statics, so each pubvar object holds its own values.
    /// </summary>
    private int i;
    private int j;
    private int k;
    private int m;
    private int AttrNum;
    private string AttrStr;
    private string[] wk = new string[30];
    private int[] attrTmp = new int[30];
}
