/*
 * Exercises pubvar's rules directly by calling its methods, loading scenes through Play only where
 * the items or a screen must exist first. Because pubvar keeps its state in statics, each test
 * sets the fields a rule reads just before the call and checks the fields or text it writes. Only
 * and Options prepare and read an item draw, and Final fills in all eight parts before rendering
 * the score screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the screens rest on, through the project's own code.</summary>
public class RuleTests
{
    /// <summary>Loads the items, then leaves only this row undrawn for the test, so GenItems draws it.</summary>
    static pubvar Only(bool dialogs, int row, int testnum)
    {
        // Loading StartScene fills the word and dialog tables that GenItems draws from.
        Play.Scene("StartScene");
        // Rows 1 to 24 are marked as used by testnum except the chosen row, which is set to 0, so
        // the draw has exactly one candidate for the answer.
        for (int j = 1; j < 25; j++) (dialogs ? pubvar.mydialog.xtxused : pubvar.mydic.xtxused)[j] = j == row ? 0 : testnum;
        // GenItems advances xitem, so it starts from 0 as on a fresh test.
        pubvar.xitem = 0;
        return new pubvar();
    }

    /// <summary>
    /// The four option slots are myoptions[1..4], and myoptions[5] is the 1-based slot of the
    /// answer. For example, if myoptions[5] is 3, the answer is Options()[2].
    /// </summary>
    static int[] Options() { return pubvar.myoptions.Skip(1).Take(4).ToArray(); }

    [Fact]
    public void GenItems_PutsTheAnswerAmongFourOptionsAndNeverAnAvoidedOne()
    {
        // The draw is random, so repeating it twenty times gives a fault in any one case a chance
        // to appear.
        for (int n = 0; n < 20; n++)
        {
            Assert.True(Only(false, 6, 7).GenItems(false, 7));
            Assert.Equal(6, Options()[pubvar.myoptions[5] - 1]);
            Assert.Equal(4, Options().Distinct().Count());
            Assert.Empty(Options().Intersect(new[] { 24, 19 }));

            Assert.True(Only(true, 5, 6).GenItems(true, 6));
            Assert.Equal(5, Options()[pubvar.myoptions[5] - 1]);
            Assert.Equal(4, Options().Distinct().Count());
            Assert.DoesNotContain(24, Options());
        }
    }

    /// <summary>
    /// Each row has its own preferred distractors.
    /// </summary>
    [Theory]
    [InlineData(false, 2, new[] { 1 })]
    [InlineData(false, 3, new[] { 23, 18 })]
    [InlineData(false, 4, new[] { 9, 17, 7 })]
    [InlineData(false, 5, new[] { 10, 20, 8, 6 })]
    [InlineData(true, 2, new[] { 8 })]
    [InlineData(true, 3, new[] { 14, 22 })]
    [InlineData(true, 4, new[] { 6, 17, 13 })]
    [InlineData(true, 5, new[] { 10, 9, 22, 7 })]
    public void GenItems_PutsThePreferredItemsAmongTheOptions(bool dialogs, int row, int[] preferred)
    {
        Assert.True(Only(dialogs, row, 7).GenItems(dialogs, 7));

        // Removing the answer leaves the three distractors.
        var others = Options().Where(o => o != row).ToArray();
        Assert.Equal(3, others.Distinct().Count());
        // Assert.Subset takes the superset first. With three or fewer preferred items, every one
        // must appear among the distractors. With four, all three distractors must come from those
        // four.
        if (preferred.Length <= 3) Assert.Subset(others.ToHashSet(), preferred.ToHashSet());
        else Assert.Subset(preferred.ToHashSet(), others.ToHashSet());
    }

    [Fact]
    public void GenItems_AnswersFalseOnceTheTestHasAllItsItems()
    {
        pubvar p = Only(false, 1, 7);
        // With nine items given, the first call draws the tenth and the second finds test 7 full
        // and leaves xitem at 10.
        pubvar.xitem = 9;
        Assert.True(p.GenItems(false, 7));
        Assert.False(p.GenItems(false, 7));
        Assert.Equal(10, pubvar.xitem);
    }

    [Fact]
    public void EndofTestX_CountsUnansweredItemsAsWrongAndRecordsTheTime()
    {
        // Six right and two wrong out of test 7's ten items leaves two unanswered.
        pubvar.oxs[0, 7] = 6;
        pubvar.oxs[1, 7] = 2;
        pubvar.xEnd = true;
        pubvar.timeRemaining = 400.5f;
        new pubvar().EndofTestX(7);
        // When xEnd is set, the two unanswered items are added to the wrong count: 2 + 2 = 4. The
        // used time, 199, is derived from timeRemaining 400.5.
        Assert.Equal(4, pubvar.oxs[1, 7]);
        Assert.Equal(199, pubvar.oxs[2, 7]);

        pubvar.oxs[1, 7] = 2;
        // Without xEnd the counts are left as they are.
        pubvar.xEnd = false;
        new pubvar().EndofTestX(7);
        Assert.Equal(2, pubvar.oxs[1, 7]);
    }

    [Fact]
    public void NextTest_IsTheNextSelectedTestOrTheFinalScore()
    {
        pubvar p = new pubvar();
        pubvar.MyMsgBox = false;
        pubvar.MyYesBtn = false;
        pubvar.xEnd = false;
        // While the test runs, the button reads Stop Test, and jumping with no message box shown
        // stays on the current scene.
        Assert.Equal("Stop Test", p.CngBtnTxt(6));
        var printed = Play.Scene("anasel");
        p.JmpNxtTstScn(6, null);
        // The scene change is delayed, so a short wait lets it be printed.
        Play.Run("wait 0.1");
        Assert.Equal("[scene] anasel", printed.Last());

        pubvar.xEnd = true;
        // With toggleTxt[7] false, the step from test 6 lands on p8Scene. With both 7 and 8 false,
        // it goes to the score screen instead.
        pubvar.toggleTxt[7] = false;
        Assert.Equal("Next Test", p.CngBtnTxt(6));
        p.JmpNxtTstScn(6, null);
        Play.Run("wait 0.1");
        Assert.Contains("[scene] p8Scene", printed);

        pubvar.xEnd = true;
        pubvar.toggleTxt[8] = false;
        Assert.Equal("看成績", p.CngBtnTxt(6));
        printed = Play.Scene("anasel");
        p.JmpNxtTstScn(6, null);
        Play.Run("wait 0.1");
        // These are restored before the asserts so that a failure doesn't leave later tests with
        // parts switched off.
        pubvar.toggleTxt[7] = pubvar.toggleTxt[8] = true;
        Assert.Contains("[scene] FinalScoreScene", printed);
        Assert.Equal("看成績", p.CngBtnTxt(8));
    }

    [Fact]
    public void MoveNxtPre_StopsBeforeTheNextWrongItemEitherWay()
    {
        // Items 121 to 130 are test 7's ten items, with items 3 and 7 wrong.
        for (int i = 121; i <= 130; i++) pubvar.mypick.rightwrong[i] = i != 123 && i != 127;
        pubvar p = new pubvar();
        // Each case is the start item, the direction and the expected item. Direction 1 ends on 6
        // and direction -1 on 4, whichever wrong item it starts from.
        int[][] cases = { new[] { 3, 1, 6 }, new[] { 7, 1, 6 }, new[] { 7, -1, 4 }, new[] { 3, -1, 4 } };
        foreach (int[] c in cases)
        {
            pubvar.xitem = c[0];
            p.moveNxtPre(c[1], true, 120, 7);
            Assert.Equal(c[2], pubvar.xitem);
        }
        pubvar.xitem = 5;
        // With the third argument false, xitem stays where it was.
        p.moveNxtPre(1, false, 120, 7);
        Assert.Equal(5, pubvar.xitem);
    }

    [Theory]
    [InlineData("aple", "ap<color=red>le</color>")]
    [InlineData("apqle", "ap<color=red>qle</color>")]
    [InlineData("bpples", "<color=red>bpples</color>")]
    [InlineData("apples", "apple<color=red>s</color>")]
    [InlineData("apple pie", "apple<color=red>@pie</color>")]
    public void RightAndWrong_MarksTheAnswerFromItsFirstDifferingCharacter(string answer, string marked)
    {
        Play.Scene("StartScene");
        // Only item 121 is wrong. Its word id is 1, which StartScene loads as "apple".
        for (int i = 121; i <= 130; i++) pubvar.mypick.rightwrong[i] = i != 121;
        pubvar.mypick.pwid[121] = 1;
        pubvar.mypick.youranswer[121] = answer;
        Play.Scene("anaP7");

        // Everything from the first differing character is marked red, and a space shows as @. For
        // "aple", the second 'p' differs, so "le" is red. For "apples", only the extra "s" is.
        Assert.Contains("label 您的回答是:" + marked + "\n", Play.Screen);
    }

    /// <summary>The final score text for these rights in parts 1 to 8; -1 is an unfinished part.</summary>
    static string Final(params int[] right)
    {
        for (int i = 1; i <= 8; i++)
        {
            pubvar.toggleTxt[i] = true;
            // An unfinished part has 3 right and 0 wrong, fewer than its item count. Otherwise
            // wrong is mypicknum[i] - 1 - right, so right + wrong equals the item count.
            pubvar.oxs[0, i] = right[i - 1] < 0 ? 3 : right[i - 1];
            pubvar.oxs[1, i] = right[i - 1] < 0 ? 0 : pubvar.mypicknum[i] - 1 - right[i - 1];
            pubvar.oxs[2, i] = 0;
        }
        // Turning off the upload keeps the server out of these score checks.
        pubvar.upLoadFlag = false;
        Play.Scene("FinalScoreScene");
        // The fifth GUI element is the label holding the whole score text.
        return GUI.LastPass[4].text;
    }

    [Fact]
    public void FinalScore_PassesParts1To6At70AndParts7And8At40()
    {
        // Parts 1 to 6 have 20 items, so 14 right is 70. Parts 7 and 8 have 10, so 4 right is 40.
        string text = Final(14, 13, 14, 14, 14, 14, 4, 3);
        Assert.Contains("測驗1成績:<color=blue> 70</color>分(滿分100分)，使用時間:00:00 通過", text);
        Assert.Contains("測驗2成績:<color=blue> 65</color>分(滿分100分)，使用時間:00:00 <color=red>未通過</color>", text);
        Assert.Contains("測驗7成績:<color=blue> 40</color>分(滿分100分)，使用時間:00:00 通過", text);
        Assert.Contains("測驗8成績:<color=blue> 30</color>分(滿分100分)，使用時間:00:00 <color=red>未通過</color>", text);
        Assert.DoesNotContain("恭喜", text);
    }

    [Fact]
    public void FinalScore_AnUnfinishedPartScoresNothingAndRestartsItsGroupTotal()
    {
        // The overall total still counts parts 1 and 2: 70 × 5 + 100 × 2 = 550. The listening
        // total holds only parts 4 to 6 after the unfinished part 3: 70 × 3 = 210.
        string text = Final(14, 14, -1, 14, 14, 14, 10, 10);
        Assert.Contains("測驗3沒做完100%，成績:0", text);
        Assert.Equal(0, pubvar.oxs[0, 3]);
        Assert.Contains("總成績:<color=blue>550</color>分(滿分800分)", text);
        Assert.Contains("聽力測驗(1-6)總成績:<color=blue>210</color>分(滿分600分)", text);
    }

    [Fact]
    public void FinalScore_GivesTheListeningOrTheFullCertificateMessage()
    {
        pubvar.xmode = 0;
        // Splitting at the totals line leaves the part list, whose ending message depends on
        // whether parts 7 and 8 also pass.
        Assert.EndsWith(pubvar.StrTable[202], Final(20, 20, 20, 20, 20, 14, 4, 4).Split("\n總成績")[0]);
        Assert.EndsWith(pubvar.StrTable[201], Final(20, 20, 20, 20, 20, 14, 4, 3).Split("\n總成績")[0]);
        // Part 6 at 65 fails, so neither message appears.
        Assert.DoesNotContain("恭喜", Final(20, 20, 20, 20, 20, 13, 4, 4));
        pubvar.xmode = 2;
        string text = Final(20, 20, 20, 20, 20, 14, 4, 4);
        pubvar.xmode = 0;
        // Mode 2 gives a different message, so xmode is set back to 0 before the assert.
        Assert.Contains(pubvar.StrTable[162] + pubvar.StrTable[164] + pubvar.StrTable[165], text);
    }

    [Fact]
    public void ChkEmail_RejectsMalformedAddresses()
    {
        pubvar p = new pubvar();
        // chkEmail returns false for a well-formed address and true for each malformed one.
        Assert.False(p.chkEmail("amy.lin@example.com"));
        string[] bad = { "", "amy lin@example.com", "amy.example.com", "amy@example", "@example.com", ".amy@example.com",
            "amy.@example.com", "amy@.example.com", "amy@@example.com", "amy..lin@example.com", "amy@example.com.", "amy@lin@example.com", "amy.lin@example" };
        Assert.All(bad, address => Assert.True(p.chkEmail(address)));
    }

    [Fact]
    public void ChangeDateFormat_RejoinsTheDateWithTheSeparator()
    {
        pubvar p = new pubvar();
        Assert.Equal("2026-12-14", p.ChangeDateFormat("2026/12/14", "-"));
        Assert.Equal("2026/12/14", p.ChangeDateFormat("2026-12-14", "/"));
        Assert.Equal("20261214", p.ChangeDateFormat("2026-12-14", ""));
        // A separator other than "/", "-" or "" gives an empty string.
        Assert.Equal("", p.ChangeDateFormat("2026-12-14", "."));
    }

    [Fact]
    public void CalTimeStr_ShowsTheTimeLeftWhileRunningAndTheTimeUsedAfter()
    {
        pubvar.xEnd = false;
        pubvar.timeRemaining = 125.7f;
        // While the test runs, 125.7 seconds left shows as 02:05, with the fraction dropped.
        Assert.Equal(pubvar.StrTable[1] + "02:05", new pubvar().CalTimeStr(new HHFtimer(), 7));
        pubvar.xEnd = true;
        pubvar.oxs[2, 7] = 61;
        // After the end, the used seconds in oxs[2, 7] are shown: 61 is 01:01.
        Assert.Equal(pubvar.StrTable[2] + "01:01", new pubvar().CalTimeStr(new HHFtimer(), 7));
    }

    [Fact]
    public void FullName_FollowsTheNameFormat()
    {
        pubvar.myEngFirstNm = "Amy";
        pubvar.myEngLastNm = "Lin";
        pubvar.myUserName = "amy01";
        string[] formats = { "0", "1", "2", "" };
        // Names are upper-cased and the user name follows a space. Format 1 gives last, comma,
        // first; format 2 gives last then first; 0 and empty give first then last.
        string[] names = { "AMY LIN amy01", "LIN, AMY amy01", "LIN AMY amy01", "AMY LIN amy01" };
        for (int i = 0; i < formats.Length; i++)
        {
            pubvar.myNmFmt = formats[i];
            Assert.Equal(names[i], pubvar.FullName(0));
        }
        // With argument 1, the user name goes on its own line. The format is still the empty one
        // from the loop.
        Assert.Equal("AMY LIN\namy01", pubvar.FullName(1));
    }

    [Fact]
    public void PVQC_graphTitle_TakesTheTextAfterTheSecondTag()
    {
        Assert.Equal("Title", pubvar.PVQC_graphTitle("<a><b>Title</b></a>"));
    }

    [Fact]
    public void Dynamicfontsize_StepsDownAsTheTextGrows()
    {
        int[] lengths = { 29, 30, 42, 43, 70, 80, 110, 180, 240 };
        int[] sizes = { 32, 30, 30, 25, 20, 14, 12, 10, 8 };
        Assert.Equal(32, pubvar.dynamicfontsize(null));
        // Lengths 29, 42, 70 and 110 are the last of their sizes, and 30, 43, 80 and 180 start the
        // next one. Null counts as short.
        Assert.Equal(sizes, lengths.Select(n => pubvar.dynamicfontsize(new string('a', n))));
    }

    [Fact]
    public void CanvasCode_MatchesHeightOnARelativelyWiderScreenElseWidth()
    {
        foreach (float referenceWidth in new[] { 800f, 2048f })
        {
            GameObject canvas = new GameObject();
            canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(referenceWidth, 1000);
            canvas.AddComponent<canvasCode>();
            Engine.Add(canvas);
            // For the same engine screen, an 800 by 1000 reference gets 1, matching height, and
            // 2048 by 1000 gets 0, matching width.
            Assert.Equal(referenceWidth == 800f ? 1 : 0, canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
        }
    }
}
