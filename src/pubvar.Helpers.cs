using System.Collections;
using UnityEngine;
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

public partial class pubvar : MonoBehaviour
{

    /// <summary>
    /// Parallel arrays that all share one item index. xused marks items drawn in this session, and
    /// xtxused holds the last test number that drew each item.
    /// </summary>
    public struct dicwords//字彙標的組
    {
        public int[] wid;//id of the词汇
        public int[] sntid;//句子對應id
        public string[] photox;//photo文件名，以BL110573.png形式，BL11-0573
        public string[] engword;//word of english
        public string[] chnword;//word of chinese
        public string[] fn;//檔名  
        public string[] avoiditems, preferitems;
        public bool[] xused;//揀咗未，用來可以揀左唔出現多次同一個
        public int[] xtxused;//指出所屬哪一個測試項目
        public dicwords(int[] w1, int[] seqID, string[] phot1, string[] eng1, string[] chn1, string[] fn1, string[] avoid1, string[] pref1, bool[] ud1, int[] txud1)
        {
            wid = w1;
            sntid = seqID;
            photox = phot1;
            engword = eng1;
            chnword = chn1;
            fn = fn1;
            avoiditems = avoid1;
            preferitems = pref1;
            xused = ud1;
            xtxused = txud1;
        }

    };

    /// <summary>
    /// Same layout as dicwords for dialog items. dsntid is the key that IdMap2 maps back to the
    /// array index.
    /// </summary>
    public struct dialogs//對答標的組
    {
        public int[] did;//id of the dialog句子seq no stored in table [????/4]+1
        public int[] dsntid;//對應句子的wid         //ptr to Idmap (0,id)==pos in array
        public string[] photox;//photo文件名
        public string[] engword1;//words of english
        public string[] chnword1;//words of chinese
        public string[] engword2;//words of english
        public string[] chnword2;//words of chinese
        public string[] fn1;//檔名,arc files
        public string[] fn2;//檔名,if exist
        public string[] avoiditems, preferitems;
        public bool[] xused;//揀咗未，用來可以揀左唔出現多次同一個
        public int[] xtxused;//指出所屬哪一個測試項目
        public dialogs(int[] w1, int[] seqID, string[] phot1, string[] eng1, string[] chn1,string[]eng2,string[]chn2, string[] fnx1,string[] fnx2, string[] avoid1, string[] pref1, bool[] ud1, int[] txud1)
        {
            did = w1;
            dsntid = seqID;
            photox = phot1;
            engword1 = eng1;
            chnword1 = chn1;
            engword2 = eng2;
            chnword2 = chn2;
            fn1 = fnx1;
            fn2 = fnx2;
            avoiditems = avoid1;
            preferitems = pref1;
            xused = ud1;
            xtxused = txud1;
        }

    };

    public partial struct pickeditems//紀錄用人已經揀號的項目，畀成績報告及覆習揀嘢用
    {
        public int[] tx;//每個項目，第一題係幾多
        public int[] pwid;//指point到邊個存入點，假如亦可以這樣做：每個項目第一題係啲乜，一收入就hv，65536個item * 3 個項目 ＊2個 int(32 bit) ＝約1.5M，每次少用1句記錄=4k，但1句會30ms，總共1.2秒。
        public bool[] rightwrong;//對定錯
        public string[] youranswer;//user所揀的答案是啥
        public int[] myopt1num;//update 多一條欄位
        public string[] myopt1;
        public int[] myopt2num;//update
        public string[] myopt2;
        public int[] myopt3num;//update
        public string[] myopt3;
        public int[] myopt4num;//update
        public string[] myopt4;
        public pickeditems(int[] tx1, int[] pwid1, bool[] rw1, string[] ans1, int[] o1num, string[] o1, int[] o2num, string[] o2, int[] o3num, string[] o3, int[] o4num, string[] o4)
        {
            tx = tx1;
            pwid = pwid1;
            rightwrong = rw1;
            youranswer = ans1;
            myopt1num = o1num;
            myopt1 = o1;
            myopt2num = o2num;
            myopt2 = o2;
            myopt3num = o3num;
            myopt3 = o3;
            myopt4num = o4num;
            myopt4 = o4;
        }
    };

    private void setNumRankX()//設定若題目内有numeric題目時，跳到question4									
    {
        if (xitem == 0)//only set when first q 
        {

        }
    }
    /// <summary>
    /// Fills grphScores[1..8] with the percent right per selected test and 0 for tests not
    /// selected. For example, 7 right with mypicknum 11 gives 70.
    /// </summary>
    public static void cal_grphData() // to prep data for display  
    {
        for (int ix = 1; ix <= 8; ix++)
        {
            if (toggleTxt[ix])
            {
                grphScores[ix] = Mathf.RoundToInt(100f * oxs[0, ix] / (mypicknum[ix] - 1));
            }
            else
            {
                grphScores[ix] = 0;
            }
        }
    }

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Builds one question into myoptions and returns true, or returns false once xitem has left
    /// the range 0..mypicknum[testnum]-2, so a test with mypicknum of 11 yields at most 10
    /// questions. Slot 0 is the correct item index and slots 1..3 are distractors until the final
    /// swap.
    /// </summary>
    public bool GenItems(bool pk, int testnum)
    {
        //every attr OR no attr  q No -, recognizing/att/Numeric
        if (xitem < mypicknum[testnum] - 1 && xitem >= 0)
        {
            if (pk == false)// picking dictionary items
            {
                //pool: diff testnum diff part of dict
                if (myint > 2000)
                {
                    do
                    {
                        // Random.Range with ints excludes the upper bound, so j runs from 1 to
                        // myint - 1. Index 0 is never drawn.
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((mydic.xused[j] == true));// find unused one in array, use flag xused to decide
                }
                else
                {
                    do
                    {
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((mydic.xtxused[j] == testnum));// find unused one in partition array,  use number xtxused to result xused
                }
                mydic.xused[j] = true;
                mydic.xtxused[j] = testnum;

                myoptions[0] = j;//我已設定第一個輸入為正確答案index
                targetAvoidStr = mydic.avoiditems[j];

                AttrStr = mydic.preferitems[j];
                if (AttrStr != string.Empty)
                {
                    // preferitems is a comma-separated list of sntid values. Each value goes
                    // through IdMap to become an array index, and Convert.ToInt16 throws on any
                    // entry that is not a number.
                    wk = AttrStr.Split(',');
                    AttrNum = wk.Length;
                    for (k = 0; k < wk.Length; k++)
                    {
                        attrTmp[k] = Convert.ToInt16(wk[k]);
                    }
                }
                else
                {
                    AttrNum = 0;
                }

                if (AttrNum == 0)
                {//no attr at all
                    do
                    {
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[1] = j;
                    
                    do
                    {
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[2] = j;

                    do
                    {
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || (myoptions[2] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[3] = j;
                }
                if (AttrNum == 1)
                {//only 1 attr
                    k = IdMap[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[1] = k;
                    do
                    {//find 1 to distribute randomly for those w/o pref att
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[2] = j;
                    do
                    {//find 1 to distribute randomly for those w/o pref att
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || (myoptions[2] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[3] = j;
                }
                if (AttrNum == 2)
                {//only 2 attr
                    i = UnityEngine.Random.Range(1, 4);//only 1,2,3 to replace idx==0 
                    k = IdMap[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[i] = k;//myoptions[0,i]: idx matches attrTmp[1]
                    k = IdMap[0, attrTmp[1]];//convert att id (k) to idx (j)
                    // Slots i, i % 3 + 1 and (i + 1) % 3 + 1 are always the three distinct slots
                    // 1..3 in rotated order. With i = 3 they are 3, 1, 2, so the randomly drawn
                    // item lands in whichever slot is left.
                    myoptions[i % 3 + 1] = k;//myoptions[0,i]: idx matches attrTmp[0]，move 1 down for anothr of 1,2,3
                    do
                    {//attrTmp[2]
                        j = UnityEngine.Random.Range(1, myint);
                    } while ((myoptions[0] == j) || myoptions[i] == j || (myoptions[i % 3 + 1] == j) || targetAvoidStr.Contains(Convert.ToString(mydic.sntid[j])));
                    myoptions[(i + 1) % 3 + 1] = j;
                }
                if (AttrNum == 3)
                {//only 3 attr
                    i = UnityEngine.Random.Range(1, 4);//only 1,2,3 to replace idx==0 
                    k = IdMap[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[i] = k;//myoptions[0,i]: idx matches attrTmp[1]
                    k = IdMap[0, attrTmp[1]];//convert att id (k) to idx (j)
                    myoptions[i % 3 + 1] = k;//myoptions[0,i]: idx matches attrTmp[0]，move 1 down for anothr of 1,2,3
                    k = IdMap[0, attrTmp[2]];//convert att id (k) to idx (j)
                    myoptions[(i + 1) % 3 + 1] = k;//(0==j) indicator to check
                }
                // With more than three preferred items, three distinct ones are drawn at random
                // from the list. Each must differ from the answer and must not appear in the avoid
                // string.
                if (AttrNum > 3)
                {//using 3 of the attrs  
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap[0, k];//只能更換成 0，1，2，3答案
                    } while ((myoptions[0] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[1] = m;
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap[0, k];
                    } while ((myoptions[0] == m) || (myoptions[1] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[2] = m;
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap[0, k];
                    } while ((myoptions[0] == m) || (myoptions[1] == m) || (myoptions[2] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[3] = m;
                }
            }
            else
            {//picking dialog items
                //對話項目的比較單純，只有要避免的，沒有trap的部分
                if (myintDia > 2000)
                {
                    do
                    {
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((mydialog.xused[j] == true));// find unused one in array, use flag xused to decide
                }
                else
                {
                    do
                    {
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((mydialog.xtxused[j] == testnum));// find unused one in partition array,  use number xtxused to result xused
                }
                mydialog.xused[j] = true;
                mydialog.xtxused[j] = testnum;

                myoptions[0] = j;//我已設定第一個輸入為正確答案index
                targetAvoidStr = mydialog.avoiditems[j];

                AttrStr = mydialog.preferitems[j];
                if (AttrStr != string.Empty)
                {
                    wk = AttrStr.Split(',');
                    AttrNum = wk.Length;
                    for (k = 0; k < wk.Length; k++)
                    {
                        attrTmp[k] = Convert.ToInt16(wk[k]);
                    }
                }
                else
                {
                    AttrNum = 0;
                }

                if (AttrNum == 0)
                {//no attr at all
                    do
                    {
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[1] = j;
                    do
                    {
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[2] = j;
                    do
                    {
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || (myoptions[2] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[3] = j;

                }
                if (AttrNum == 1)
                {//only 1 attr
                    k = IdMap2[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[1] = k;
                    do
                    {//find 1 to distribute randomly for those w/o pref att
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[2] = j;
                    do
                    {//find 1 to distribute randomly for those w/o pref att
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || (myoptions[1] == j) || (myoptions[2] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[3] = j;
                }
                if (AttrNum == 2)
                {//only 2 attr
                    i = UnityEngine.Random.Range(1, 4);//only 1,2,3 to replace idx==0 
                    k = IdMap2[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[i] = k;//myoptions[0,i]: idx matches attrTmp[1]
                    k = IdMap2[0, attrTmp[1]];//convert att id (k) to idx (j)
                    myoptions[i % 3 + 1] = k;//myoptions[0,i]: idx matches attrTmp[0]，move 1 down for anothr of 1,2,3
                    do
                    {//attrTmp[2] for the last one
                        j = UnityEngine.Random.Range(1, myintDia);
                    } while ((myoptions[0] == j) || myoptions[i] == j || (myoptions[i % 3 + 1] == j) || targetAvoidStr.Contains(Convert.ToString(mydialog.dsntid[j])));
                    myoptions[(i + 1) % 3 + 1] = j;
                }
                if (AttrNum == 3)
                {//only 3 attr
                    i = UnityEngine.Random.Range(1, 4);//only 1,2,3 to replace idx==0 
                    k = IdMap2[0, attrTmp[0]];//convert att id (k) to idx (j)
                    myoptions[i] = k;//myoptions[0,i]: idx matches attrTmp[1]
                    k = IdMap2[0, attrTmp[1]];//convert att id (k) to idx (j)
                    myoptions[i % 3 + 1] = k;//myoptions[0,i]: idx matches attrTmp[0]，move 1 down for anothr of 1,2,3
                    k = IdMap2[0, attrTmp[2]];//convert att id (k) to idx (j)
                    myoptions[(i + 1) % 3 + 1] = k;//(0==j) indicator to check
                }
                if (AttrNum > 3)
                {//using 3 of the attrs  
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap2[0, k];
                    } while ((myoptions[0] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[1] = m;
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap2[0, k];
                    } while ((myoptions[0] == m) || (myoptions[1] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[2] = m;
                    do
                    {
                        j = UnityEngine.Random.Range(0, AttrNum);//only 1,2,3 to replace idx==0 
                        k = attrTmp[j];
                        m = IdMap2[0, k];
                    } while ((myoptions[0] == m) || (myoptions[1] == m) || (myoptions[2] == m) || targetAvoidStr.Contains(Convert.ToString(k)));
                    myoptions[3] = m;
                }
            }
            //cal the position of the ans and set it to myoptions[4]
            i = UnityEngine.Random.Range(1, 5);//only 1,2,3,4 to replace idx==0 
            myoptions[4] = myoptions[i];//o[4] is "ans"
            myoptions[i] = myoptions[0];
            myoptions[5] = i;//o[5] is the specific item
            xitem++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Once the test has ended, this stores the elapsed seconds and counts every unanswered
    /// question as wrong, so right + wrong equals mypicknum - 1. For example, with 11, 6 right and
    /// 2 wrong, 2 more are added to wrong.
    /// </summary>
    public void EndofTestX(int tt)
    {
        if (xEnd)//用來後調分數，假設不選，即係唔識，當試錯
        {
            oxs[2, tt] = (int)(timeLimit[tt] - timeRemaining);//for clocking the time elapsed for the test
            if (oxs[0, tt] + oxs[1, tt] != (mypicknum[tt] - 1))
            {
                int x = mypicknum[tt] - 1 - (oxs[0, tt] + oxs[1, tt]);
                oxs[1, tt] = oxs[1, tt] + x;
                //如果沒有這段，瀏覽時就會無count到鴨
            }

        }
    }

    /// <summary>
    /// While the test runs, shows the time remaining. After the end, shows the stored elapsed
    /// seconds as mm:ss, so 125 gives "02:05".
    /// </summary>
    public string CalTimeStr(HHFtimer xTimer, int ttnum)
    {
        if (xEnd == false)
        {
            return StrTable[1] + xTimer.timeStr(timeRemaining);
        }
        else
        {
            int mt = oxs[2, ttnum] / 60;
            int st = oxs[2, ttnum] % 60;
            string str1 = mt.ToString("00") + ":" + st.ToString("00");
            return StrTable[2] + str1;
        }

    }

    /// <summary>
    /// Expects at least ten characters and takes characters 0-3, 5-6 and 8-9, whatever stands at
    /// positions 4 and 7. For example, "yyyy-MM-dd" with "/" gives "yyyy/MM/dd". An unknown
    /// separator returns an empty string.
    /// </summary>
    public string ChangeDateFormat(string inputDate, string xdef)
    {//define by default
        string res;
        switch (xdef)
        {
            case "-":
                res = inputDate.Substring(0, 4) + "-" + inputDate.Substring(5, 2) + "-" + inputDate.Substring(8, 2);
                break;
            case "/":
                res = inputDate.Substring(0, 4) + "/" + inputDate.Substring(5, 2) + "/" + inputDate.Substring(8, 2);
                break;
            case "":
                res = inputDate.Substring(0, 4) + inputDate.Substring(5, 2) + inputDate.Substring(8, 2);
                break;
            default:
                res = "";
                break;
        }
        return res;

    }
    /// <summary>
    /// The vertical scale follows the screen height against baseH. The horizontal scale is capped
    /// at 1 on taller screens and otherwise shrinks equally with it.
    /// </summary>
    public void AdjScale()
    {

        scale.y = Screen.height / baseH;
        if (scale.y > 1)
        {
            scale.x = 1;
        }
        else
        {
            scale.x = scale.y;
        }

        pivotPoint = new Vector2(myScreenW / 2, 0);

    }

#region myMsg window
    public void myDrawYNWin()
    {
        //我覺得應該畫在中間
        GUI.Window(2, new Rect(deltaW + baseW / 6f, baseH / 6f, baseW * 2 / 3f, baseH * 2 / 3f), DoWindow2, "");
    }
    public void myDrawWinMsg()
    {
        // Make a window in the middle of the screen  
        GUI.Window(1, new Rect(deltaW + ((baseW - 600) / 2), 170, 600, 400), DoWindow1, "");
    }

    //普顯Msg的層
    public void myDrawWin()
    {
        // Make a window in the middle of the screen  
        if ((MydoWindow[0] == true) || (MydoWindow[1] == true) || (MydoWindow[2] == true) || (MydoWindow[3] == true) || (MydoWindow[4] == true))
        {
            GUI.Window(0, new Rect(deltaW + ((baseW - 600) / 2), 170, 600, 400), DoWindow0, "");
        }
    }

    public void myCloseWin()//全部要close
    {
        ResetAllmyWin(5);//x=5 means to close all windows
    }


    //普顯Msg的層
    public void DoWindow0(int windowID)
    {

        string txtx;
        txtx = string.Empty;
        GUIStyle customButton23 = new GUIStyle();
        customButton23.normal.textColor = myBlue;
        customButton23.alignment = TextAnchor.UpperLeft;
        customButton23.fontSize = 48;
        customButton23.wordWrap = true;
        // Later flags override earlier ones, though ResetAllmyWin leaves at most one flag set.
        if (MydoWindow[0] == true)
        { txtx = xtarget; }
        if (MydoWindow[1] == true)
        { txtx = xoopt1; }
        if (MydoWindow[2] == true)
        { txtx = xoopt2; }
        if (MydoWindow[3] == true)
        { txtx = xoopt3; }
        if (MydoWindow[4] == true)
        { txtx = xoopt4; }
        GUI.Label(new Rect(5, 10, 580, 700), txtx, customButton23);
    }

    //每點一下按紐，就有一個layer被關掉
    public   void ResetAllmyWin(int x)
    {//用那個index傳回來，其他的歸零
        for (int index = 0; index <= 4; index++)
        {
            if (index == x) { MydoWindow[index] = !MydoWindow[index]; }
            else MydoWindow[index] = false;
        }
    }
    //顯示訊息給user看，按關掉這個畫面
    public  void DoWindow1(int windowID)
    {
        GUIStyle customButton21 = new GUIStyle();
        if (GUI.Button(new Rect(200, 320, 200, 50), StrTable[0]))
        {//dismiss the msgbox
            MyMsgBox = false;
        }
        customButton21.normal.textColor = myBlue;
        customButton21.alignment = TextAnchor.MiddleCenter;
        customButton21.fontSize = 28;
        customButton21.wordWrap = true;
        GUI.Label(new Rect(10, 10, 580, 300), myMsg, customButton21);

    }

    //(另外)顯示訊息給user看，讓user再選yes or no；巨痛的寫了兩個callback跳回不同角落：外層執行one call back，裡面再call callback
    public void DoWindow2(int windowID)
    {
        GUIStyle customButton22 = new GUIStyle();
        // Cleared on every draw of this window, so MyYesBtn is true only from the pass where "yes"
        // was clicked until the next draw.
        MyYesBtn = false;//最initial 及 普通情況
        if (GUI.Button(new Rect((baseW * 2 / 3f - 300) / 3, baseH * 2 / 3f - 110, 150, 80), StrTable[156]))
        {//dismiss the msgbox,repeated lec, threatning? close window, agree, disagree
            MyYesBtn = true;
            MyYNdiag = false;
        }
        if (GUI.Button(new Rect((baseW * 2 / 3f - 300) * 2 / 3 + 150, baseH * 2 / 3f - 110, 150, 80), StrTable[157]))
        {//dismiss the msgbox,repeated lec
            MyYesBtn = false;
            MyYNdiag = false;
        }
        customButton22.normal.textColor = myBlue;
        customButton22.alignment = TextAnchor.UpperLeft;
        customButton22.fontSize = 32;//for test other language size
        customButton22.wordWrap = true;
        GUI.Label(new Rect(30, 30, baseW * 2 / 3f - 80, baseH * 2 / 3f - 120), myMsg, customButton22);

    }
#endregion
    //線上版login登出
    public IEnumerator LoginOnline(string online)
    {
        WWWForm form = new WWWForm();
        form.AddField("email", stringOfEmail);
        form.AddField("online", online);
        form.AddField("chknum", checksum.ToString());
        form.AddField("usedDate", myServerDate);
        WWW www3 = new WWW(LogoutURL, form);
        yield return www3;
        // A failed logout request clears WantToLogut and leaves the connection-failure message in
        // myMsg.
        if (www3.error != null)
        {
            WantToLogut = false;
            myMsg = StrTable[88];//不能完成連線，請按網頁右上角X關閉程式，再重新mail第二次
        }

        // The certificate quantity is sent only while yusedQtyFlag is 0. The flag becomes 1 even
        // if that request errored, so it is not sent a second time.
        if (yusedQtyFlag == 0)
        {//代表以發出過訊號#1
            WWWForm form4 = new WWWForm();
            form4.AddField("xid", atxt1);
            form4.AddField("xQty", xusedQty);
            WWW www4 = new WWW(saveCertURL, form4);
            yield return www4;
            if (www4.error != null)
            {
                myMsg = StrTable[88];//不能完成連線，請按網頁右上角X關閉程式，再重新mail第二次
            }
            yusedQtyFlag = 1;//代表以發出過訊號#1
        }

    }
    
    /// <summary>
    /// The font size steps down as the text grows, and null is treated as short. For example, 50
    /// characters give 25, and 240 or more give 8.
    /// </summary>
    public static int dynamicfontsize(string xStr)
    {
        if (xStr == null) { return 32; }


        int a = xStr.Length;
        if (a < 30)
        {
            return 32;
        }
        else if (a >= 30 && a < 43)
        {
            return 30;
        }
        else if (a >= 43 && a < 70)
        {
            return 25;
        }
        else if (a >= 70 && a < 80)
        {
            return 20;
        }
        else if (a >= 80 && a < 110)
        {
            return 14;
        }
        else if (a >= 110 && a < 180)
        {
            return 12;
        }
        else if (a >= 180 && a < 240)
        {
            return 10;
        }
        else
        {
            return 8;
        }

    }
    public static void LowTitle2(GUIStyle guiStyle)
    {//for clcikable texts
        guiStyle.alignment = TextAnchor.MiddleLeft;
        guiStyle.fontSize = 18;
        guiStyle.wordWrap = true;
        guiStyle.richText = true;
        //電郵
        GUI.Label(new Rect(deltaW + 40, 720, 440, 20), "<color=white>Email:</color>" + "<color=yellow>" + stringOfEmail + "</color>", guiStyle);
        //名
        if (xmode == 2) GUI.Label(new Rect(deltaW + 460, 720, 300, 20), "<color=white>Name:</color>" + "<color=yellow>" + FullName(1) + "</color>", guiStyle);
        else GUI.Label(new Rect(deltaW + 460, 720, 300, 20), "<color=white>Name:</color>" + "<color=yellow>" + myUserName + "</color>", guiStyle);
        //验证码
        GUI.Label(new Rect(deltaW + 780, 720, 350, 20), "<color=white>Authentication Code:</color>" + "<color=yellow>" + (xmode == 2 ? "ON" : "OFF") + "</color>", guiStyle);
    }

    public static void TheXitem(int x, int y, GUIStyle guiStyle)
    {
        guiStyle.fontSize = 36;
        guiStyle.alignment = TextAnchor.UpperLeft;
        string xtmp1;
        xtmp1 = StrTable[45] + "<color=blue>" + xitem + "</color>" + StrTable[87]; //for show..　「你現在做第幾題，共有十題。」

        GUI.Label(new Rect(deltaW + x, y, 250, 36), xtmp1 , guiStyle);
    }
    public static void rightAndwrong(int x, int y, int testnum, int slot, GUIStyle guiStyle)
    {
        int xs = 36;
        //re-design from question2, 
        //q1: show statement
        //q2: show if correct
        //q3: draw the final answ
        //q4: draw target words
        //q5: show if match final answ
        //q6: compu color to err 
        //q0: to show the trap, if attr=(0,0,0) then no code
        string xtx, str1, str2;
        int i;

        // A null youranswer means the question was never answered, and nothing is drawn for it.
        if (mypick.youranswer[slot] != null)//show if the item in this slot was ever decided
        {
            guiStyle.fontSize = xs;
            guiStyle.wordWrap = true;
            guiStyle.alignment = TextAnchor.UpperLeft;
            guiStyle.richText = true;//?? when is parser needs to deal with "<",">"

            //q2 :show if its correct;right or wrong?  
            xtx = StrTable[47];
            if (mypick.rightwrong[slot] == true)
            {
                xtx = xtx + "<color=blue>" + StrTable[48];
            }
            else
            {
                xtx = xtx + "<color=red>" + StrTable[49];
            }
            xtx += "</color>";

            // Tests 7 and 8 are dialog tests and get the two-line layout with character
            // highlighting. All other tests get a single line.
            if (testnum == 7 || testnum == 8)
            {//dialog tests show as double string
                GUI.Label(new Rect(deltaW + x, y, xs * 5, xs), xtx, guiStyle);


                //q3:try print the items left but chg the color to be grey highlightted, see whether its clr chgs on parsing
                xtx = string.Empty;
                guiStyle.normal.textColor = mycolor6;
                // Uses the smaller of the two sizes from dynamicfontsize, so the longer of the
                // answer and the correct text decides the font size.
                guiStyle.fontSize = dynamicfontsize(mypick.youranswer[slot]) < dynamicfontsize(xoopt1) ? dynamicfontsize(mypick.youranswer[slot]) : dynamicfontsize(xoopt1);
                GUI.Label(new Rect(deltaW + x + guiStyle.fontSize * 2, y + xs + 10, baseW - (x + 40), guiStyle.fontSize), StrTable[50] + "<color=blue>" + xoopt1 + "</color>", guiStyle);

                //q6:chk error if it was ever wrong
                xtx = StrTable[51];
                if (mypick.rightwrong[slot] == true)
                {
                    xtx = xtx + "<color=blue>" + mypick.youranswer[slot] + "</color>";
                }
                else //mypick.rightwrong[slot]== false
                {
                    // Builds the highlighted answer. The matching prefix stays plain, and
                    // everything from the first differing character is red. For example, correct
                    // "cat" and answer "cut" give "c<color=red>ut</color>".
                    int xLen = 0;
                    int yLen = 0;
                    guiStyle.richText = true;
                    str2 = mypick.youranswer[slot];
                    str1 = xoopt1;
                    xLen = str1.Length;
                    yLen = str2.Length;
                    if (xLen == yLen)
                    {
                        for (i = 0; i < xLen; i++)
                        {
                            if (str1[i] == str2[i])
                            {
                                xtx += str2[i];
                            }
                            else
                            {
                                xtx = xtx + "<color=red>" + str2[i];
                                break;//for頭尾之間的一段
                            }
                        }
                        if (i < xLen)
                        {
                            xtx = xtx + str2.Substring(i + 1, xLen - i - 1) + "</color>";
                        }
                    }
                    if (xLen > yLen)
                    {
                        for (i = 0; i < yLen; i++)
                        {
                            if (str1[i] == str2[i])
                            {
                                xtx += str2[i];
                            }
                            else
                            {

                                xtx = xtx + "<color=red>" + str2[i];
                                break;
                            }
                        }
                        if (i < yLen)
                        {
                            xtx = xtx + str2.Substring(i + 1, yLen - i - 1) + "</color>";
                        }
                    }
                    // When the answer is longer and the whole correct text matches its start, only
                    // the extra tail is red. For example, "BALL" against "BALLS" gives
                    // "BALL<color=red>S</color>". A leading space in that tail is shown as "@".
                    if (xLen < yLen)  //eg:xtx="@岛@国"
                    {
                        for (i = 0; i < xLen; i++)
                        {
                            if (str1[i] == str2[i])
                            {
                                xtx += str2[i];
                            }
                            else
                            {
                                xtx = xtx + "<color=red>" + str2[i];
                                break;
                            }
                        }
                        if (i < xLen) { xtx += str2.Substring(i + 1, yLen - i - 1) + "</color>"; }
                        else
                        {
                            if (str2.Substring(i, 1) == " ")
                                xtx += "<color=red>@" + str2.Substring(i + 1, yLen - i - 1) + "</color>";//eg:xtx="BALL " java's drawstr will creat @ after space
                            else
                                xtx += "<color=red>" + str2.Substring(i, yLen - i) + "</color>";//eg:xtx="BALLA" overlapped chars
                        }


                    }
                }
                GUI.Label(new Rect(deltaW + x, y + xs + xs + 20, baseW - (x + 40), guiStyle.fontSize), xtx, guiStyle);
                guiStyle.fontSize = xs;
            }
            else //other tests (use image, show one str only) show as single xtx
            {
                guiStyle.normal.textColor = mycolor6;
                xtx += StrTable[50] + "<color=blue>" + mypick.tx[slot] + "</color>";

                xtx = xtx + ", " + StrTable[51];//your answer is ,your chosen answer
                if (mypick.rightwrong[slot] == true)
                {
                    xtx += "<color=blue>";
                }
                else
                {
                    xtx += "<color=red>";
                }
                GUI.Label(new Rect(deltaW + x, y, baseW, xs), xtx + mypick.youranswer[slot] + "</color>", guiStyle);

            }
        }
        else
        {//not yet selected
        }

    }

    public void showRightWrong(int x, int y, int testnum, GUIStyle guiStyle)
    {
        GUI.Label(new Rect(deltaW + x, y, myScreenW - 5, 32), StrTable[37] + "<color=blue>" + oxs[0, testnum] + "</color>" + StrTable[38] + "<color=red>" + oxs[1, testnum] + "</color>" + StrTable[39] + "<color=blue>" + xitem + "</color>" + StrTable[40], guiStyle);
    }

    public string CngBtnTxt(int testnum)
    {
        string resbtnTxt;
        if (xEnd == false)
        {
            resbtnTxt = StrTable[41];//"Next"
        }
        else
        {
            if (testnum == 8)
            {
                resbtnTxt = StrTable[43]; //"Summary";
            }
            else
            { //check if all the remaining tests were not selected;
                bool nextSelected = false;
                for (int x = testnum + 1; x <= 8; x++)
                {
                    if (toggleTxt[x] == true)
                    {
                        nextSelected = true;
                        break;//for, check only the first new one
                    }
                }
                if (nextSelected == true) resbtnTxt = StrTable[42]; else resbtnTxt = StrTable[43]; //"Next" : "Summary";);
            }
            if (MyMsgBox == true)
            {//這裏從其他scene跳過來
                myMsg = StrTable[143];//現在試題全做完了，按下Summary會得到數量、精確度、速度
                myDrawWinMsg();
            }
        }
        // Also draws the message windows as a side effect, so this must run inside an OnGUI pass.
        myDrawWin();
        return resbtnTxt;
    }

    /// <summary>
    /// Loads the scene of the first selected test after x, or FinalScoreScene when there is none.
    /// Entry 1 is empty because the search starts at x + 1, which is at least 2.
    /// </summary>
    public void JmpNxtTstScn(int x, GUIStyle guiStyle2)
    {
        int i;
        string[] myfuncName = { "FinalScoreScene", string.Empty, "p2Scene", "p3Scene", "p4Scene", "p5Scene", "p6Scene", "p7Scene", "p8Scene" };//final scene item
        string myfunctX = myfuncName[0];//FinalScoreScene
        if (xEnd == true || MyYesBtn == true)
        {
            if (x >= 8)
            {
                myfunctX = myfuncName[0];
            }
            else
            {
                for (i = x + 1; i <= 8; i++)
                {
                    if (toggleTxt[i] == true)
                    {
                        myfunctX = myfuncName[i];
                        break;
                    }
                }
            }
            // Cleared before the load, so a "yes" carried over does not trigger another jump in
            // the next scene.
            MyYesBtn = false;//清零
            Application.LoadLevel(myfunctX);
        }
    }
    /// <summary>
    /// Moves xitem to one step before the next or previous wrong item, so that the caller's
    /// following +1 or -1 step lands on it. For example, xitem = 3 with the next error at 6 becomes
    /// 5. With no error in that direction, xitem is pushed one step the other way, so the caller's
    /// step leaves it where it was.
    /// </summary>
    public void moveNxtPre(int upORdown, bool toggleErrOnly, int xitembase, int testnum)
    {
        //if down move all the way next, if up move all the way previous, etc..
        //when toggleErrorItems  is 1 then incremental by 1 item if you are in the middle of consecutive correct items.
        //this has to be done in ANTICIPATION otherwise it will only work by clicking the '+' or '-button'
        bool found = false; //otherwise it will be move to the last item, so as to simulate to always jump to the next error item
        if (toggleErrOnly == true)
        {
            if (upORdown == -1)
            {//以下計問題者上已做足兩極體		
                for (int i = xitem - 1; i >= 1; i--)
                {
                    // xitembase offsets the per-test question number into the shared mypick
                    // arrays.
                    if (mypick.rightwrong[i + xitembase] == false)
                    {
                        xitem = (i) + 1;
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    xitem++;
                }
            }

            if (upORdown == 1)
            {//以下計當咋問題者後尚左有兩極體末做
                for (int i = xitem + 1; i <= mypicknum[testnum] - 1; i++)
                {
                    if (mypick.rightwrong[i + xitembase] == false)
                    {
                        xitem = (i) - 1;
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    xitem--;
                }
            }
        }
    }
    /// <summary>
    /// Clears all 168 result slots and every used flag. This must run before a new session, or the
    /// pools stay marked as used and items cannot repeat correctly.
    /// </summary>
    public void InitMyPick()
    {
        for (int i = 0; i < 168; i++)
        {
            mypick.tx[i] = 0;
            mypick.pwid[i] = 0;
            mypick.rightwrong[i] = false;
            mypick.youranswer[i] = null;
            mypick.myopt1num[i] = 0;
            mypick.myopt1[i] = null;
            mypick.myopt2num[i] = 0;
            mypick.myopt2[i] = null;
            mypick.myopt3num[i] = 0;
            mypick.myopt3[i] = null;
            mypick.myopt4num[i] = 0;
            mypick.myopt4[i] = null;
        }

        for (int i = 1; i < myint; i++)
        {
            mydic.xused[i] = false;         //每次玩新一題，used用法和初始化
            mydic.xtxused[i] = 0;
        }
        for (int i = 1; i < myintDia; i++)
        {
            mydialog.xused[i] = false;         //每次玩新一題，used用法和初始化
            mydialog.xtxused[i] = 0;
        }
    }

    /// <summary>
    /// On iOS, drops the last five characters of dataPath and then the last path segment, and
    /// places the file in "Documents" there. On the other platforms, the file goes in the parent
    /// folder of persistentDataPath or dataPath.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }

    }
    /// <summary>
    /// Returns a width x height texture filled with one colour. Apply is needed before the pixels
    /// set by SetPixels show up in rendering.
    /// </summary>
    public Texture2D MakeTex(int width, int height, Color col)
    {
        Color[] pix = new Color[width * height];
        for (int i = 0; i < pix.Length; i++)
            pix[i] = col;
        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        result.Apply();
        return result;
    }
    public bool chkEmail(string chkstr)
    {

        bool bl1 = false;//一般情況，return false
        // Rejects the address if it is empty or contains a space. It also rejects an '@' or '.' in
        // first position or one that is missing, ".@", "@.", "@@", "..", or a trailing '.'.
        if (chkstr == string.Empty || chkstr.Contains(" ") || !chkstr.Contains(".") || !chkstr.Contains("@") ||
        chkstr.IndexOf("@") <= 0 || chkstr.IndexOf(".") <= 0 || chkstr.Contains(".@") || chkstr.Contains("@.") ||
        chkstr.Contains("@@") || chkstr.Contains("..") || chkstr.Substring(chkstr.Length - 1, 1) == ".") return true;
        string[] result = chkstr.Split(new Char[] { '@' });
        // More than one '@', or no '.' after the '@', also rejects the address.
        if (result.Length > 2) bl1 = true;//不可以有多過1個@，return true
        else if (!result[1].Contains(".")) bl1 = true;

        return bl1; //email格錯
    }

    //----------for validation
    public static string FullName(int x)
    {
        string res;
        switch (myNmFmt)
        {
            case "0":
                res = myEngFirstNm + " " + myEngLastNm;
                break;
            case "1":
                res = myEngLastNm + ", " + myEngFirstNm;
                break;
            case "2":
                res = myEngLastNm + " " + myEngFirstNm;
                break;
            default:
                res = myEngFirstNm + " " + myEngLastNm;
                break;
        }
        res = res.ToUpper();
        if (x == 1)
        {
            res = res + "\n" + myUserName;
        }
        else
        {
            res = res + " " + myUserName;
        }
        return res;
    }
    /// <summary>
    /// Returns the text between the second '&gt;' and the next '&lt;'. For example,
    /// "&lt;a&gt;&lt;b&gt;Title&lt;/b&gt;" gives "Title".
    /// </summary>
    public static string PVQC_graphTitle(string org)
    {
        string str1 = org;
        int i1 = str1.IndexOf(">");
        int x = str1.Length;
        str1 = str1.Substring(i1 + 1, x - i1 - 1);
        i1 = str1.IndexOf(">");//confirm the textt is an text is precede by ">>"
        str1 = str1.Substring(i1 + 1, str1.Length - i1 - 1);
        str1 = str1.Substring(0, str1.IndexOf("<"));
        return str1;
    }

    //---------for validation done
    public static void PreventRemoteControl()
    {
        //check teamviewrer
        System.Diagnostics.Process[]
        ProcRmtCtrlLst = System.Diagnostics.Process.GetProcessesByName("TeamViewer");

        for (int i = 0; i < ProcRmtCtrlLst.Length; i++)
        {
            ProcRmtCtrlLst[i].Kill();
        }
    }

    /// <summary>
    /// Rebuilds the sntid-to-index maps. Row 0 holds the array index, and row 1 marks the source: 1
    /// for dictionary, 2 for dialog. Only ids 1..703 and 1..249 are cleared first, and index 0 of
    /// each map is left as it was.
    /// </summary>
    public void Init_IdMap()
    {
        for (int i = 1; i <= sntMaxFixedID; i++)
        {
            IdMap[0, i] = 0;
            IdMap[1, i] = 0;
        }

        for (int i = 1; i <= diaMaxFixedID; i++)
        {
            IdMap2[0, i] = 0;
            IdMap2[1, i] = 0;
        }


        // Starts at 1 because index 0 of mydic and mydialog is never used as an item.
        for (int i = 1; i < myint; i++)//以行係加左0的number setto 1
        {
            IdMap[0, mydic.sntid[i]] = i;
            IdMap[1, mydic.sntid[i]] = 1;//表示以使用了 	
        }
        for (int i = 1; i < myintDia; i++)//以行係加左0的number setto 1
        {
            IdMap2[0, mydialog.dsntid[i]] = i;
            IdMap2[1, mydialog.dsntid[i]] = 2;//表示以使用了 	，須2代表dialog使用，即array內各字元是屬於dict還是dialog的
        }
    }
}
