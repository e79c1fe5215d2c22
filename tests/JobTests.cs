/*
 * Drives the whole app with scripted actions through App.Run and checks what it prints after each
 * action. The tests cover the first-start greeting, choosing a spring, the press, stroke and usage
 * figures, spring-only mode, result sheets, coil and gas DXF diagrams, spring search, saved
 * settings and the system panel. After cuts the printed output down to the part one action
 * produced. Label reads a text element from the scene the last run left behind. Each run starts
 * from reset statics; two tests reuse one settings folder across runs on purpose.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each job of the app, run from the start as a user runs it.</summary>
public class JobTests
{
    /// <summary>What the program printed after it took this action the nth time (by default the last).</summary>
    static string After(string output, string action, int nth = -1)
    {
        // Each action is echoed as "> action" at the start of a line; a Multiline regex finds
        // every such echo.
        var starts = Regex.Matches(output, "^> " + Regex.Escape(action) + "\n", RegexOptions.Multiline).Cast<Match>().Select(m => m.Index).ToList();
        Assert.True(starts.Count > 0, "no action " + action);
        // nth counts from 0 among this action's echoes, as in the calls that pass 0 and 1; the
        // default of -1 picks the last echo.
        var start = nth < 0 ? starts.Last() : starts[nth];
        // The 3 skips the "> " prefix and the newline after the action, so rest starts at the
        // action's first printed line.
        var rest = output.Substring(start + action.Length + 3);
        var next = rest.IndexOf("\n> ");
        // The part ends where the next action is echoed. The + 1 keeps the part's own last
        // newline, so a part such as "[closed] x\n" can be compared exactly; with no later action,
        // the rest of the output is returned.
        return next < 0 ? rest : rest.Substring(0, next + 1);
    }

    /// <summary>
    /// Reads the scene after the run has ended, so it gives the final value rather than the value
    /// printed after one action.
    /// </summary>
    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static string NewDxfPath() => Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".dxf");

    /// <summary>
    /// These inputs pass every gas check: 100 is below 150, strokes 25 and 20 fit in the length of
    /// 120, and 20 is below 25. Each case of GasSheetRefusesInputsOutOfOrder breaks one of these
    /// rules.
    /// </summary>
    static readonly string[] GasInputs =
    {
        "type inptGasInitPress 100", "type inptGasEndPress 150", "type inptGasSpStroke 25", "type inptGasSpLength 120",
        "type inptUsageStroke 20", "type inptGasSpAmount 3",
    };

    [Fact]
    public void FirstStartGreetsUntilTheGreetingIsClosed()
    {
        // The new folder has no firstBoot value, so the greeting shows. All three runs share this
        // folder, and closing the greeting in the second run keeps it away in the third.
        var prefs = App.NewPrefs();
        Assert.Contains("[open] pnlGreeting(Clone)", App.RunWith(prefs));
        Assert.Equal("Canvas", GameObject.Find("pnlGreeting(Clone)").transform.parent.name);
        Assert.Contains("[closed] pnlGreeting(Clone)", After(App.RunWith(prefs, "press OnClickCloseBtn"), "press OnClickCloseBtn"));
        Assert.DoesNotContain("pnlGreeting", App.RunWith(prefs));
    }

    [Fact]
    public void ChoosingASpringShowsItsSpec()
    {
        var output = App.Run(App.ChooseSwh16x50);
        Assert.Contains("springTypePicker = SWC SWF SWL SWM SWH SWB SWG SWZ SWV", After(output, "choose wireTypePicker 角線"));
        var type = After(output, "choose springTypePicker SWH");
        Assert.Contains("diameterPicker = 10 16 20", type);
        Assert.Contains("tgl50 = on", type);
        // Choosing the spring type also sets the colour of the coil picture.
        Assert.Equal(new Color(0f, 171f / 255f, 19f / 255f), GameObject.Find("imgCoilSpImg").GetComponent<Image>().color);
        Assert.Contains("lengthPicker = 30 50 75", After(output, "choose diameterPicker 16"));
        var spec = After(output, "choose lengthPicker 50");
        foreach (var line in new[] { "txtSpecNo = SWH 16-50", "txtd2 = 8", "txtNmm = 130.53", "txtKgfmm = 13.31", "txtfmm50 = 14",
                                     "txtMaxDeflection = 14", "txtDisplayTexts[4] = 50", "txtSpecNoCalc = SWH 16-50" })
        {
            Assert.Contains(line, spec);
        }
        // Square wire shows --- for Lmin, whereas round wire in the next test shows a number.
        Assert.Equal("---", Label("txtLmin"));
    }

    [Fact]
    public void RoundWireReadsLminAndKeepsItsUsageLocks()
    {
        // For SWY 10-25, the 50 column shows ---, and that toggle cannot be switched on.
        var output = App.Run("choose wireTypePicker 丸線", "choose springTypePicker SWY", "choose diameterPicker 10", "choose lengthPicker 25", "on Calc/tgl50");
        Assert.Contains("springTypePicker = SWY SWU SWR SWS SWX", output);
        Assert.Equal("10", Label("txtLmin"));
        Assert.Equal("---", Label("txtfmm50"));
        Assert.Equal("10", Label("txtMaxDeflection"));
        Assert.Contains("tgl50 is locked", After(output, "on Calc/tgl50"));
    }

    [Fact]
    public void ThirtyThousandLimitOf999LocksThe30ToggleAndUsesThe100Limit()
    {
        // For this spring, the 30 toggle is locked and the 100 toggle starts switched on, so 10 is
        // the limit shown.
        var output = App.Run("choose wireTypePicker 角線", "choose springTypePicker SWC", "choose diameterPicker 10", "choose lengthPicker 25",
                             "on Calc/tgl30", "type inptInitialPress 3", "type inptStroke 6");
        var spec = After(output, "choose lengthPicker 25");
        Assert.Contains("tgl100 = on", spec);
        Assert.Contains("txtMaxDeflection = 10", spec);
        Assert.Equal("---", Label("txtfmm30"));
        Assert.Contains("tgl30 is locked", After(output, "on Calc/tgl30"));
        Assert.Contains("txtMaxDeflection = 1.0", After(output, "type inptStroke 6"));
    }

    [Fact]
    public void CalculationGivesForcesAndDeflections()
    {
        // The press figure 7000 matches 2 × 100 × 35, the default coefficient;
        // SettingsAreSavedAndUsedOnTheNextStart gets 8000 with 40. The stripping figure 350 is a
        // twentieth of 7000.
        var output = App.Run(App.ChooseSwh16x50.With("type inptThickness 2", "type inptProcessLength 100", "type inptInitialPress 3",
                                                     "type inptStroke 10", "type inptMeshing 3", "type inptUsage 4"));
        var press = After(output, "type inptProcessLength 100");
        foreach (var line in new[] { "inptPressure = 7000", "txtDisplayTexts[0] = 7000 kgf", "inptStripping = 350", "txtDisplayTexts[1] = 350 kgf" })
        {
            Assert.Contains(line, press);
        }
        var stroke = After(output, "type inptStroke 10");
        // The compressed length of 37 is 50 − (3 + 10). The result sheet below shows 13 mm × 13.31
        // = 173.03 kg at that point.
        Assert.Contains("txtDisplayTexts[4] = 37", stroke);
        Assert.Contains("txtMaxDeflection = 1.0", stroke);
        var meshing = After(output, "type inptMeshing 3");
        // Index 17 holds 8 mm, and index 8 holds 8 × 13.31 = 106.48.
        Assert.Contains("txtDisplayTexts[8] = 106.48", meshing);
        Assert.Contains("txtDisplayTexts[17] = 8", meshing);
        var usage = After(output, "type inptUsage 4");
        // These figures match 12 × 13.31 = 159.72, 8 × 13.31 × 4 = 425.92, 8 × 130.53 × 4 =
        // 4176.96, 13 × 13.31 × 4 = 692.12 and 13 × 130.53 × 4 = 6787.56.
        foreach (var line in new[] { "txtDisplayTexts[6] = 159.72", "txtDisplayTexts[9] = 425.92",
                                     "txtDisplayTexts[10] = 4176.96", "txtDisplayTexts[12] = 692.12", "txtDisplayTexts[13] = 6787.56" })
        {
            Assert.Contains(line, usage);
        }
    }

    [Fact]
    public void DeflectionOverTheLimitIsRefusedUntilTheUsageAllowsIt()
    {
        // A deflection of 3 + 12 = 15 exceeds the limit of 14 for the 50 column, so the value is
        // refused and the initial press is cleared. With the 30 toggle on, the limit is 16 and the
        // same input is accepted.
        var output = App.Run(App.ChooseSwh16x50.With("type inptInitialPress 3", "type inptStroke 12", "press CloseWindow",
                                                     "on Calc/tgl30", "type inptInitialPress 3", "type inptStroke 12"));
        var refused = output.Substring(0, output.IndexOf("> press CloseWindow"));
        Assert.Contains("[open] 入力値エラー\nスプリングのタワミ量が 使用範囲をこえています\n50万回 使用できるタワミ量は14/mmです", refused);
        Assert.Contains("[現在のタワミ量 ---> 15/mm]", refused);
        Assert.Contains("txtDisplayTexts[3] = NG", refused);
        Assert.Contains("inptInitialPress = \n", refused);
        Assert.Contains("txtMaxDeflection = 16", After(output, "on Calc/tgl30"));
        var allowed = After(output, "type inptStroke 12");
        Assert.DoesNotContain("[open]", allowed);
        Assert.Contains("txtDisplayTexts[3] = 15", allowed);
    }

    [Fact]
    public void SpringOnlyModeUsesTheBottomDeadCentreAndClearsBack()
    {
        // In spring-only mode the thickness is locked. A bottom dead centre of 2 takes 2 off the
        // 13 mm total, giving 11 and 11 × 13.31 = 146.41. Switching back clears and locks the
        // field.
        var output = App.Run(App.ChooseSwh16x50.With("press OnClickToggleCalcSpPressOnly", "type inptThickness 2", "type inptInitialPress 3",
                                                     "type inptStroke 10", "type inptBtmDead 2", "press OnClickToggleCalcAll",
                                                     "type inptBtmDead 1", "type inptThickness 2", "press OnClickClearAllValue"));
        Assert.Contains("inptThickness is locked", After(output, "type inptThickness 2", 0));
        var btmDead = After(output, "type inptBtmDead 2");
        Assert.Contains("txtDisplayTexts[17] = 11", btmDead);
        Assert.Contains("txtDisplayTexts[9] = 146.41", btmDead);
        Assert.Contains("inptBtmDead = \n", After(output, "press OnClickToggleCalcAll"));
        Assert.Contains("inptBtmDead is locked", After(output, "type inptBtmDead 1"));
        var cleared = After(output, "press OnClickClearAllValue");
        Assert.Contains("inptThickness = \n", cleared);
        Assert.Contains("txtDisplayTexts[4] = ---", cleared);
    }

    [Fact]
    public void ResultSheetNeedsASpringThenSumsItUp()
    {
        // Without a chosen spring, the sheet opens only a warning.
        Assert.Contains("[open] スプリング未選択\nスプリングが選択されていません", App.Run("press Calc/ShowCalculateResult"));
        var sheet = After(App.Run(App.ChooseSwh16x50.With("type inptInitialPress 3", "type inptStroke 10", "press Calc/ShowCalculateResult")),
                          "press Calc/ShowCalculateResult");
        Assert.Contains("[open] 計算結果\nSWH 16-50\nL = 50\nkg/mm = 13.31\nN/mm = 130.53\n圧縮長 = 37mm\n", sheet);
        Assert.Contains("終圧 = 13mm --> 173.03kgX1=173.03kg\n", sheet);
        Assert.Contains("ST = 10  ( 使用回数 50万回 )", sheet);
        // With no preload, the compressed length is 50 − 10 = 40 and the final figure is 10 ×
        // 13.31 = 133.1. With a bottom dead centre of 2, the start figure drops to 8 mm.
        var noPreload = App.Run(App.ChooseSwh16x50.With("type inptStroke 10", "press Calc/ShowCalculateResult", "press CloseWindow",
                                                        "press OnClickToggleCalcSpPressOnly", "type inptBtmDead 2", "press Calc/ShowCalculateResult"));
        var full = After(noPreload, "press Calc/ShowCalculateResult", 0);
        Assert.Contains("圧縮長 = 40mm\n", full);
        Assert.Contains("初圧 = 0kg\n終圧 = 10mm --> 133.1kgX1=133.1kg\n", full);
        Assert.Contains("加工開始 = 8mm --> 0NX1=---N\n", After(noPreload, "press Calc/ShowCalculateResult", 1));
    }

    [Fact]
    public void CoilDiagramIsSavedAsDxfOnce()
    {
        var path = NewDxfPath();
        // The second press after a save reports the button as disabled, so the first file is the
        // one checked.
        var output = App.Run(App.ChooseSwh16x50.With("type inptInitialPress 3", "type inptStroke 10", "press Calc/ShowCalculateResult",
                                                     "type mInptSpringDiagram die-1", "press OnClickCreateDxfFile", path, "press OnClickCreateDxfFile"));
        Assert.Contains("[open] ファイル作成完了\nスプリング線図を\n" + path + " \nに保存しました", output);
        Assert.Contains("OnClickCreateDxfFile is disabled", After(output, "press OnClickCreateDxfFile"));
        var texts = GasDxfTests.DxfTexts(path);
        foreach (var text in new[] { "die-1", "SWH 16-50", "K=13.31/mm", "COMP.LENGTH 37", "終圧 = 13mm --> 173.03kgX1=173.03kg" })
        {
            Assert.Contains(text, texts);
        }
        var springOnly = NewDxfPath();
        // In spring-only mode, 3 + 10 − 2 = 11 mm, and 11 × 130.53 = 1435.83 N; two springs give
        // 2871.66 N.
        App.Run(App.ChooseSwh16x50.With("press OnClickToggleCalcSpPressOnly", "type inptInitialPress 3", "type inptStroke 10", "type inptBtmDead 2",
                                        "type inptUsage 2", "press Calc/ShowCalculateResult", "press OnClickCreateDxfFile", springOnly));
        Assert.Contains("加工開始 = 11mm --> 1435.83NX2=2871.66N", GasDxfTests.DxfTexts(springOnly));
    }

    [Fact]
    public void CoilDiagramSaveAfterAFailedStepReturnsFalse()
    {
        var creator = new SpringDiagramCreator();
        // With the inputs empty, CreateDXF fails and SaveDxf also returns false.
        creator.SetParameter(new Dictionary<string, string> { { "InitPress", "" }, { "Thickness", "" }, { "Meshing", "" }, { "BtmDead", "2" } }, false, 1, "d");
        using (var writer = new StreamWriter(NewDxfPath()))
        {
            Assert.False(creator.CreateDXF(writer));
        }
        Assert.False(creator.SaveDxf());
    }

    [Fact]
    public void CancellingTheSaveDialogWritesNothing()
    {
        var path = NewDxfPath();
        // An empty answer stands for a cancelled dialog: nothing opens, and the button stays
        // usable for the second press.
        var output = App.Run(App.ChooseSwh16x50.With("press Calc/ShowCalculateResult", "press OnClickCreateDxfFile", "", "press OnClickCreateDxfFile", path));
        Assert.DoesNotContain("[open]", After(output, "press OnClickCreateDxfFile", 0));
        Assert.Contains("ファイル作成完了", After(output, "press OnClickCreateDxfFile", 1));
    }

    [Fact]
    public void GasCalculationListsMissingInputsThenSumsUp()
    {
        // The first sheet lists the five missing inputs; the spring count is not among them.
        var output = App.Run(new[] { "press Gas/ShowCalculateResult", "press CloseWindow" }.With(GasInputs).With(
                             "press Gas/ShowCalculateResult", "press CloseWindow", "press ClearAllValue"));
        Assert.Contains("[open] 未入力の項目があります\n下記項目を入力してください\n\n・初圧\n・終圧\n・全長\n・ストローク\n・実ストローク\n\n", output);
        // The rate 2 is (150 − 100) / 25. With three springs, the set pressure is 100 × 3 = 300
        // and the total is (100 + 2 × 20) × 3 = 420.
        Assert.Contains("txtSpringRate = 2", After(output, "type inptGasSpLength 120"));
        var amount = After(output, "type inptGasSpAmount 3");
        Assert.Contains("txtTotalSetPressure = 300", amount);
        Assert.Contains("txtTotalPressure = 420", amount);
        var sheet = After(output, "press Gas/ShowCalculateResult");
        Assert.Contains("[open] 計算結果\n****\nL = 120mm\nkg/mm = 2\n", sheet);
        Assert.Contains("初圧(100kg) + (ばね定数(2kg/mm) x 実ストローク(20mm)) x 3本 = 420kg", sheet);
        Assert.Contains("txtTotalPressure = ---", After(output, "press ClearAllValue"));
    }

    [Theory]
    [InlineData("type inptGasInitPress 160", "初圧が終圧を超えています。")]
    [InlineData("type inptGasSpStroke 130", "最大ストロークが全長を超えています。")]
    [InlineData("type inptUsageStroke 125", "実ストロークが全長を超えています。")]
    [InlineData("type inptUsageStroke 30", "実ストロークが最大ストロークを超えています。")]
    public void GasSheetRefusesInputsOutOfOrder(string change, string message)
    {
        var output = App.Run(GasInputs.With(change, "press Gas/ShowCalculateResult"));
        Assert.StartsWith("[open] 入力値エラー\n" + message, After(output, "press Gas/ShowCalculateResult"));
        Assert.Contains("no Button OnClickCreateDxfFile", App.Run(GasInputs.With(change, "press Gas/ShowCalculateResult", "press OnClickCreateDxfFile")));
    }

    [Fact]
    public void GasDiagramIsSavedAsDxfAndThePanelsClose()
    {
        var path = NewDxfPath();
        // The typed diagram name takes the first text slot, followed by the spec number.
        var output = App.Run(GasInputs.With("type inptSpecNo GS-150", "press Gas/ShowCalculateResult", "type mInptSpringDiagram die-2",
                                            "press OnClickCreateDxfFile", path, "press HidePopUpPanel", "press CloseWindow"));
        Assert.Contains("[open] ファイル作成完了", output);
        var texts = GasDxfTests.DxfTexts(path);
        Assert.Equal(new[] { "die-2", "GS-150", "L = 120mm" }, texts.Take(3));
        Assert.Contains("初圧(100kg) + (ばね定数(2kg/mm) x 実ストローク(20mm)) x 3本 = 420kg", texts);
        Assert.Equal("[closed] ファイル作成完了\n", After(output, "press HidePopUpPanel"));
        Assert.Equal("[closed] 計算結果\n", After(output, "press CloseWindow"));
    }

    [Fact]
    public void SearchFindsSpringsMeetingThePressureForTheUsage()
    {
        var inputs = new[] { "type inptThicknessB 2", "type inptEngagementB 3", "type inptPadStrokeB 10", "type inptUsedNumB 4",
                             "type inptCompressionLengthB 40", "type inptRequiredPressure 100" };
        // The 16 and 10 diameters are searched with the same other inputs, and the 30 toggle
        // changes the list between the first two searches.
        var output = App.Run(inputs.With("type inptSpringDiameterB 16", "press Search/ShowCalculateResult", "on Search/tgl30",
                                         "press Search/ShowCalculateResult", "type inptSpringDiameterB 10", "press Search/ShowCalculateResult"));
        Assert.Contains("txtSearchResult = SWL 16-50\r\nSWM 16-50\r\nSWH 16-50\r\nSWB 16-50\r\nSWG 16-75\r\nSWZ 16-50\r\n\n",
                        After(output, "press Search/ShowCalculateResult", 0));
        Assert.Contains("txtSearchResult = SWY 16-75\r\nSWU 16-50\r\n", After(output, "press Search/ShowCalculateResult", 1));
        var small = After(output, "press Search/ShowCalculateResult");
        Assert.DoesNotContain("SWC", small);
        Assert.DoesNotContain("SWG", small);
    }

    [Fact]
    public void SettingsAreSavedAndUsedOnTheNextStart()
    {
        var prefs = App.NewPrefs();
        PlayerPrefs.SetInt("firstBoot", 0);
        // The coefficient and the mail address saved in the first run carry into the next run
        // through the shared folder. There, 2 × 100 × 40 gives 8000, and clearing restores 40
        // rather than the typed 35.
        var first = App.RunWith(prefs, "type inptShearCoefficient 40", "type inptMailAddress a@b.example", "press OnClickHowToUse");
        Assert.Contains("OpenURL: http://manual.example/sppcapp/index.html", After(first, "press OnClickHowToUse"));
        Assert.Equal("a@b.example", PlayerPrefs.GetString("SendToMailAdress", ""));
        var next = App.RunWith(prefs, "type inptThickness 2", "type inptProcessLength 100", "type inptCoefficient 35", "press OnClickClearAllValue");
        Assert.Contains("inptPressure = 8000", After(next, "type inptProcessLength 100"));
        Assert.Contains("inptCoefficient = 40", After(next, "press OnClickClearAllValue"));
    }

    [Fact]
    public void SystemInfoShowsTheLastError()
    {
        // A non-numeric usage raises a FormatException, which the system panel shows after a
        // timestamp.
        var output = App.Run("type inptUsage x", "press ShowSystemPanel", "press HideSystemPanel");
        Assert.Matches(@"^\[open\] pnlSystemInfo\n\d{4}年\d\d月\d\d日\d\d時\d\d分\d\d秒System.FormatException", After(output, "press ShowSystemPanel"));
        Assert.Equal("[closed] pnlSystemInfo\n", After(output, "press HideSystemPanel"));
    }
}
