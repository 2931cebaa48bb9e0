/*
 * Drives each scene with the text commands click, key, type and wait through Play.Scene and
 * Play.Run, then checks the printed scene, audio and quit lines and the last drawn GUI elements.
 * Play.Session plays tests 6 to 8 to the score screen with chosen wrong items, and the score,
 * review and chart tests start from it. Uploads, agreements and logouts go to Play.Server, whose
 * recorded values the tests read back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Each screen taken through the host as a user would take it.</summary>
public class ScreenTests
{
    [Fact]
    public void Start_LoadsTheItemsAndOpensTest6()
    {
        var printed = Play.Scene("StartScene");

        // Starting goes straight on to test 6 and loads 25 words and 25 dialogs.
        Assert.Equal(new[] { "[scene] StartScene", "[scene] p6Scene" }, printed.Take(2));
        Assert.Equal(25, pubvar.myint);
        Assert.Equal(25, pubvar.myintDia);
        Assert.Equal("apple", pubvar.mydic.engword[1]);
        Assert.Equal("Where is the train station?", pubvar.mydialog.engword1[1]);
        Assert.Equal(24, pubvar.IdMap2[0, 224]);
        Assert.StartsWith("[audio] voices/q", printed[2]);
    }

    [Fact]
    public void Test6_PlaysItemsAndScoresClicksAndKeysToItsEnd()
    {
        var printed = Play.Scene("StartScene", "wait 5");
        var audio = printed.Where(l => l.StartsWith("[audio]")).ToList();
        // Within five seconds, one question clip and four answer clips play.
        Assert.Equal(5, audio.Count);
        Assert.All(audio.Skip(1), a => Assert.StartsWith("[audio] voices/a", a));

        for (int item = 1; item <= 20; item++)
        {
            int right = pubvar.myoptions[5];
            // right % 4 + 1 always differs from right, so items 1 to 5 are wrong: for example 4
            // becomes 1 and 2 becomes 3.
            int pick = item <= 5 ? right % 4 + 1 : right;
            // Answers arrive by button click, top-row key or keypad key, in turn.
            Play.Run(item % 3 == 0 ? "click " + Play.Button(pick.ToString()) : (item % 3 == 1 ? "key Alpha" : "key Keypad") + pick);
        }
        // A key after the last item changes nothing, so the counts stay 15 and 5.
        Play.Run("key Alpha1");

        Assert.Equal(15, pubvar.oxs[0, 6]);
        Assert.Equal(5, pubvar.oxs[1, 6]);
        // Test 6's items are stored at 101 to 120.
        Assert.False(pubvar.mypick.rightwrong[101]);
        Assert.True(pubvar.mypick.rightwrong[120]);
        Assert.Contains("本測驗結束", Play.Screen);
        Play.Run("click Next Test");
        Assert.Equal("[scene] p7Scene", printed.First(l => l.StartsWith("[scene] p7")));
    }

    [Fact]
    public void Test6_StopTestAsksYesOrNo()
    {
        var printed = Play.Scene("StartScene", "click Stop Test");
        Assert.Contains(pubvar.StrTable[155], Play.Screen);

        // No closes the window, and Yes leaves for test 7.
        Play.Run("click No");
        Assert.DoesNotContain("window", Play.Screen);
        Play.Run("click Stop Test", "click Yes");
        Assert.Contains("[scene] p7Scene", printed);
    }

    [Fact]
    public void Test6_EndsWhenItsTimeIsOut()
    {
        Play.Scene("StartScene");
        // After one answer the time runs out, and the 19 unanswered items count as wrong.
        Play.Run("key Alpha" + pubvar.myoptions[5], "wait 600");

        Assert.True(pubvar.xEnd);
        Assert.Equal(1, pubvar.oxs[0, 6]);
        Assert.Equal(19, pubvar.oxs[1, 6]);
        Assert.Contains("本測驗耗時", new pubvar().CalTimeStr(new HHFtimer(), 6));
        Assert.Contains("Next Test", Play.Screen);
    }

    [Fact]
    public void Tests7And8_ScoreTypedAnswers()
    {
        Play.Scene("StartScene");
        Play.Scene("p7Scene");
        // Only two items are scored by these inputs, leaving the third current.
        Play.Run("type " + pubvar.xoopt1, "click 送出此答案", "type " + pubvar.xoopt1.ToUpper(), "key Return", "key Return", "type abc", "key ctrl+V", "key Return");

        Assert.Equal(1, pubvar.oxs[0, 7]);
        Assert.Equal(1, pubvar.oxs[1, 7]);
        Assert.Equal(3, pubvar.xitem);

        var printed = Play.Scene("p8Scene");
        Assert.Contains(pubvar.xtarget, Play.Screen);
        // Of three clicks on the sound button, only two play, and then the button's label is gone.
        Play.Run("click btnTexture", "click btnTexture", "click btnTexture");
        Assert.Equal(2, printed.Count(l => l.StartsWith("[audio]")));
        Assert.DoesNotContain("btnTexture]", Play.Screen);
        // Typing the answer around a cmd+V still scores it right, and the sound button returns.
        Play.Run("type " + pubvar.xoopt1, "key cmd+V", "type " + pubvar.xoopt1, "key Return");
        Assert.Equal(1, pubvar.oxs[0, 8]);
        Assert.Contains("btnTexture]", Play.Screen);
    }

    [Fact]
    public void FinalScore_ShowsPartsPassMarksAndTotalsAndLeadsOn()
    {
        pubvar.anaFlag = false;
        pubvar.upLoadFlag = false;
        // Part 1 is unfinished and scores 0. Part 6 has 13 of 20 right, 65. Part 7 has 3 of 10,
        // 30. Part 8 has 10 of 10, 100. The total is 65 + 30 + 100 = 195.
        Play.Session(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { 1, 2, 3, 4, 5, 6, 7 }, new int[0]);

        string text = GUI.LastPass[4].text;
        Assert.Contains("測驗1沒做完100%，成績:0", text);
        Assert.Contains("測驗6成績:<color=blue> 65</color>分(滿分100分)", text);
        Assert.Contains("測驗7成績:<color=blue> 30</color>分(滿分100分)，使用時間:00:02 <color=red>未通過</color>", text);
        Assert.Contains("測驗8成績:<color=blue>100</color>分(滿分100分)，使用時間:00:02 通過", text);
        Assert.Contains("總成績:<color=blue>195</color>分(滿分800分)", text);
        Assert.DoesNotContain(pubvar.StrTable[66], Play.Screen);

        Play.Run("click 返回");
        // The last printed line follows the scene line, so the scene is second from last. Leaving
        // resets the scores.
        Assert.Equal("[scene] selecttestScene", Play.Printed[Play.Printed.Count - 2]);
        Assert.Equal(0, pubvar.oxs[0, 6]);
    }

    [Fact]
    public void BarChart_ShowsParts1To8AndComesBack()
    {
        // Two wrong of 20 gives 90, one wrong of 10 gives 90, and none gives 100.
        Play.Session(new[] { 1, 2 }, new[] { 1 }, new int[0]);
        Play.Run("click btnTexturebar1", "wait 0.1");

        Assert.Equal(new[] { "P1: 0", "P2: 0", "P3: 0", "P4: 0", "P5: 0", "P6: 90", "P7: 90", "P8: 100" },
            GUI.LastPass.Where(c => c.kind == "label").Select(c => c.text));
        Play.Run("click 返回");
        Assert.Equal("[scene] FinalScoreScene", Play.Printed.Last(l => l.StartsWith("[scene]")));
    }

    [Fact]
    public void Review_OpensOnTheFirstWrongItemAndMovesWithTheFilter()
    {
        pubvar.anaFlag = true;
        // With anaFlag set, the score screen offers the answer review.
        Play.Session(new[] { 3, 7 }, new[] { 4 }, new[] { 2, 9 });
        Play.Run("click 查答案", "click t6Icon");
        // The review opens on the first wrong item, and its filter starts on wrong items only.
        Assert.Equal(3, pubvar.xitem);
        Assert.Contains("本題<color=red>答錯。</color>", Play.Screen);

        Play.Run("click 下一題");
        Assert.Equal(7, pubvar.xitem);
        Play.Run("click 下一題");
        // No wrong item follows 7, so it stays.
        Assert.Equal(7, pubvar.xitem);
        // With the filter toggled off, moving goes item by item. Toggling it back on makes 上一題
        // jump from 7 to 3.
        Play.Run("click 只看答錯的", "click 下一題");
        Assert.Equal(8, pubvar.xitem);
        Play.Run("click 上一題");
        Assert.Equal(7, pubvar.xitem);
        Play.Run("click 只看答錯的", "click 上一題");
        Assert.Equal(3, pubvar.xitem);

        Play.Run("click 返回", "click t7Icon");
        Assert.Equal(4, pubvar.xitem);
        Play.Run("click 返回", "click t8Icon", "click 下一題");
        Assert.Equal(9, pubvar.xitem);
        // Test 8's items are stored from 141, so item 9 is 149.
        Assert.Contains(pubvar.mydic.chnword[pubvar.mypick.pwid[149]], Play.Screen);
    }

    [Fact]
    public void AnaSel_ChoosesAPartAndGoesBackOnYes()
    {
        pubvar.MyYesBtn = false;
        // The Yes flag is cleared first so the back button asks before leaving.
        Assert.Equal("[scene] anaP1", Play.Scene("anasel", "click t1Icon").Last());

        var printed = Play.Scene("anasel", "click 返回");
        Assert.Contains(pubvar.StrTable[168], Play.Screen);
        Play.Run("click Yes");
        Assert.Equal("[scene] selecttestScene", printed[printed.Count - 2]);
    }

    [Fact]
    public void About_ShowsTheCopyrightYearsAndQuitsWhenLoggedOut()
    {
        pubvar.LoginSuccessFlag = 0;
        var printed = Play.Scene("CopyrightScene");

        Assert.Contains("Copyright © 2013~2021 All rights reserved.", Play.Screen);
        Play.Run("click Quit");
        // Logged out, Quit ends at once.
        Assert.Equal("[quit] done", printed.Last());
    }

    [Fact]
    public void About_LoggedInQuitLogsOutAndSendsTheQuantityOnce()
    {
        pubvar.LoginSuccessFlag = 1;
        pubvar.stringOfEmail = "amy@example.com";
        pubvar.numOnLine = 3;
        pubvar.yusedQtyFlag = 0;
        pubvar.atxt1 = "C-1";
        pubvar.xusedQty = 5;
        Play.Scene("CopyrightScene", "click Quit", "wait 0.2");

        // The online count is sent one lower, 3 to 2, and the used quantity goes under atxt1.
        Assert.Equal("2", Play.Server.Online["amy@example.com"]);
        Assert.Equal("5", Play.Server.CertQty["C-1"]);
        // The screen dump escapes newlines, so the expected text is escaped the same way.
        Assert.Contains(pubvar.StrTable[17].Replace("\n", "\\n"), Play.Screen);
        Assert.DoesNotContain("button", Play.Screen);
        // The buttons come back after five seconds.
        Play.Run("wait 5");
        Assert.Contains("button Quit", Play.Screen);

        pubvar.LoginSuccessFlag = 1;
        pubvar.xusedQty = 9;
        Play.Run("click Quit", "wait 0.1");
        // A second logout lowers the count again, but the quantity stays at 5 although xusedQty is
        // now 9.
        Assert.Equal("1", Play.Server.Online["amy@example.com"]);
        Assert.Equal("5", Play.Server.CertQty["C-1"]);
    }

    [Fact]
    public void UserAgree_ContinueShowsOnceTickedAndPostsTheAgreement()
    {
        pubvar.stringOfEmail = "bo@example.com";
        pubvar.xmode = 2;
        Play.Scene("UserAgree");
        // OK appears only after the agreement box is ticked.
        Assert.DoesNotContain("button OK", Play.Screen);

        Play.Run("click " + pubvar.StrTable[188]);
        Assert.Contains("button OK", Play.Screen);
        Play.Run("click OK");
        Assert.Contains("bo@example.com", Play.Server.Agreed);
        // In mode 2, agreeing leads to ConfirmScene. In mode 0, it leads to test selection, and 返回
        // goes to MainScene.
        Assert.Equal("[scene] ConfirmScene", Play.Printed[Play.Printed.Count - 2]);

        pubvar.xmode = 0;
        Assert.Contains("[scene] selecttestScene", Play.Scene("UserAgree", "click " + pubvar.StrTable[188], "click OK"));
        Assert.Contains("[scene] MainScene", Play.Scene("UserAgree", "click 返回"));
    }

    [Fact]
    public void FinalScore_SavesTheScoresAndReConfirmShowsThem()
    {
        pubvar.upLoadFlag = true;
        pubvar.ScoreAlreadySent = false;
        pubvar.xmode = 0;
        pubvar.myPermit_ID = "P-100";
        // Part 6 has 16 of 20 right, 80. Part 7 has 10 of 10, 100. Part 8 has 9 of 10, 90. The
        // saved total is 270.
        Play.Session(new[] { 1, 2, 3, 4 }, new int[0], new[] { 1 });

        Assert.Contains(pubvar.StrTable[69], Play.Screen);
        Play.Scene("ReConfirmScene");
        Assert.Contains("測驗5=0, 測驗6=80, 測驗7=100, 測驗8=90總成績:270,", Play.Screen);
    }

    [Fact]
    public void FinalScore_RefusedUploadShowsTheRetryWhichUploadsAgain()
    {
        pubvar.upLoadFlag = true;
        pubvar.ScoreAlreadySent = false;
        pubvar.xmode = 0;
        // The server refuses an empty permit id, which brings up the retry button.
        pubvar.myPermit_ID = string.Empty;
        Play.Scene("FinalScoreScene");
        Assert.Contains(pubvar.StrTable[170], Play.Screen);

        pubvar.myPermit_ID = "P-200";
        // Retrying reads myPermit_ID again, so the new id is uploaded.
        Play.Run("click " + pubvar.StrTable[159], "wait 0.1");
        Assert.Contains(pubvar.StrTable[69], Play.Screen);
        Assert.DoesNotContain(pubvar.StrTable[159], Play.Screen);
        Assert.True(Play.Server.LastScores.ContainsKey("P-200"));
    }

    [Fact]
    public void FinalScore_FailedUploadInMode2WritesTheScreenFile()
    {
        string saveUrl = pubvar.SaveScoreURL;
        // A free port with no listener makes the upload fail.
        pubvar.SaveScoreURL = "http://127.0.0.1:" + Play.FreePort() + "/VQScore/scoresave10.php";
        pubvar.upLoadFlag = true;
        pubvar.ScoreAlreadySent = false;
        pubvar.xmode = 2;
        pubvar.myServerDate = "2026-12-14";
        pubvar.myServerTime = "14:05:09";
        pubvar.myUserName = "Amy";
        var printed = Play.Scene("FinalScoreScene");
        // These are restored before the asserts so that a failure can't leave them changed.
        pubvar.SaveScoreURL = saveUrl;
        pubvar.xmode = 0;

        // The file name joins the product title, the server date, the user name and the server
        // time without colons.
        string file = Path.Combine(System.AppContext.BaseDirectory, "PELC Fundamental基礎級2026-12-14Amy140509.PNG");
        Assert.Contains("[screenshot] " + file, printed);
        Assert.Contains("#", File.ReadAllText(file));
        Assert.Contains(pubvar.StrTable[159], Play.Screen);
    }

    [Fact]
    public void ReConfirm_ShowsTheMessagesForNoScoresAndForNoServer()
    {
        // An id the server has no scores for gets one message, and an unreachable server gets
        // another.
        pubvar.myPermit_ID = "nobody";
        Play.Scene("ReConfirmScene");
        Assert.Contains(pubvar.StrTable[186], Play.Screen);

        string url = pubvar.getLastScoreURL;
        pubvar.getLastScoreURL = "http://127.0.0.1:" + Play.FreePort() + "/testing/getLast8Score.php";
        Play.Scene("ReConfirmScene");
        pubvar.getLastScoreURL = url;
        Assert.Contains(pubvar.StrTable[15], Play.Screen);
    }

    [Fact]
    public async Task ReConfirm_AsksTheGamesOwnServerOverHttpsWhenNoAddressIsSet()
    {
        // The host alone, through a proxy that keeps the first line of what the request asks of it.
        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        // The proxy address is handed to the player through its proxy variables.
        proxy.Start();
        string proxyAddr = "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "Player.dll ReConfirmScene") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
        // Removing the base address leaves the player on its built-in server.
        start.Environment.Remove("SERVER_BASE_ADDR");
        // Clearing the no-proxy and all-proxy variables stops any request from going around the
        // listener.
        foreach (string name in new[] { "no_proxy", "NO_PROXY", "all_proxy", "ALL_PROXY" }) start.Environment.Remove(name);
        foreach (string name in new[] { "http_proxy", "https_proxy", "HTTP_PROXY", "HTTPS_PROXY" }) start.Environment[name] = proxyAddr;
        using (Process player = Process.Start(start))
        {
            // Closing input gives the player no commands after the scene.
            player.StandardInput.Close();
            // The wait is capped at thirty seconds so a player that never connects fails the test
            // instead of hanging it.
            TcpClient client = await proxy.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(30));
            string request = new StreamReader(client.GetStream()).ReadLine();
            client.Close();
            proxy.Stop();
            player.WaitForExit();
            // An HTTPS request through a proxy starts with CONNECT to port 443.
            Assert.StartsWith("CONNECT www.contoso-tw.example:443 ", request);
        }
    }
}
