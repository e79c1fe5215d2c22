/*
 * Drives a Unity screen for sizing a coil spring under a press operation. It derives processing
 * pressure, stripping force, spring deflections and the spring forces at preload, processing start
 * and final compression, and assembles them into a result report. Each input field's change
 * handler recomputes the dependent values and writes them into the input fields or into the
 * txtDisplayTexts labels. Later steps read those labels back as text, so the handlers must run in
 * their set order. The spring's rates, free length and per-usage deflection limits come from the
 * shared SpecDetailContainer.specDetail. Two modes, full calculation and spring-pressure-only, are
 * switched by isCalcAll and decide which inputs count.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour whose public methods are UI callbacks. Every method wraps its body in try/catch
/// and passes any exception to StringValueContainer.SaveErrorMsg, so a bad parse stops that one
/// step without throwing to Unity.
/// </summary>
public class ManagerCalculating : MonoBehaviour
{
    /// <summary>
    /// SpUsageToggleCheck reads the active toggle of this group to choose the usage count and its
    /// deflection limit.
    /// </summary>
    [Header("コイルスプリング圧力計算画面。使用回数のToggleGroup。「100万回」のトグルにアタッチしてある")]
    public ToggleGroup tglGroup;
    [Header("トグル 使用回数100万回")]
    public Toggle tgl100;
    [Header("トグル 使用回数50万回")]
    public Toggle tgl50;
    [Header("トグル 使用回数30万回")]
    public Toggle tgl30;
    [Header("板厚")]
    public InputField inptThickness;
    [Header("加工長")]
    public InputField inptProcessLength;
    [Header("せん断係数")]
    public InputField inptCoefficient;
    [Header("圧力")]
    public InputField inptPressure;
    [Header("ストリッピング")]
    public InputField inptStripping;
    [Header("%")]
    public InputField inptPercentage;
    [Header("初圧")]
    public InputField inptInitialPress;
    [Header("ストローク")]
    public InputField inptStroke;
    [Header("噛合い")]
    public InputField inptMeshing;
    [Header("スプリング使用本数")]
    public InputField inptUsage;
    [Header("下死点手前")]
    public InputField inptBtmDead;
    [Header("ボタン 計算結果表示")]
    public Button btnShowResult;
    [Header("最大タワミ量表示テキスト")]
    public Text txtMaxDeflection;
    /// <summary>
    /// Labels addressed by index: 0 processing pressure, 1 stripping, 2 usage count, 3 final
    /// deflection or NG, 4 compressed length, 5/6/7 preload kg per spring, kg total and N total,
    /// 8/9/10 the same at processing start, 11/12/13 the same at final compression, 16 preload, 17
    /// processing-start deflection, 18 a copy of label 3.
    /// </summary>
    [Header("計算結果を随時表示するテキスト群")]
    public Text[] txtDisplayTexts;

    /// <summary>
    /// Deflection at processing start (preload + stroke − (meshing + thickness)), set by
    /// AturyokuKeisan2.
    /// </summary>
    private float tawami1;
    /// <summary>
    /// Total deflection (preload + stroke), set by AturyokuKeisan2 and compared with maxDeflection
    /// in CheckSpringUseCountAndDeflection.
    /// </summary>
    private float tawami2;
    /// <summary>
    /// Limit read from the txtfmm label of the selected usage toggle in SpUsageToggleCheck.
    /// </summary>
    private float maxDeflection;
    /// <summary>
    /// Placeholder shown when a value is zero or missing; also compared against spec strings and
    /// label texts.
    /// </summary>
    private const string NONE_VALUE = "---";
    /// <summary>
    /// Marker written to label 3 when the deflection exceeds the limit; DeflectionTxtUpdate copies
    /// it to label 18.
    /// </summary>
    private const string NG_VALUE = "NG";
    /// <summary>
    /// Force fields: suffix _1p is per spring, no suffix is multiplied by the spring count; N uses
    /// Nmm and Kg uses Kgfmm; no digit is preload, 1 is processing start, 2 is final compression.
    /// </summary>
    private float aturyoku_N;
    private float aturyoku_N_1p;
    private float aturyoku_N1;
    private float aturyoku_N1_1p;
    private float aturyoku_Kg;
    private float aturyoku_Kg_1p;
    private float aturyoku_Kg1;
    private float aturyoku_Kg1_1p;
    private float aturyoku_N2;
    private float aturyoku_N2_1p;
    private float aturyoku_Kg2;
    private float aturyoku_Kg2_1p;
    /// <summary>
    /// Usage count in units of ten thousand cycles, static and shared; only SpUsageToggleCheck
    /// changes it, to 100, 50 or 30.
    /// </summary>
    public static int springUsageCount = 100;
    /// <summary>
    /// Static deflection limit of the selected usage toggle; set by the OnChangeToggle methods and
    /// read by calcMaxDeflection.
    /// </summary>
    public static float currentMaxDeflection = 0;
    /// <summary>
    /// Final, processing-start and per-spring start N values, computed only in ShowCalculateResult
    /// and passed to the message panel.
    /// </summary>
    private float syuuatu;
    private float kakou;
    private float kaisiatsuN;
    /// <summary>
    /// True in full-calculation mode, false in spring-pressure-only mode, where the
    /// bottom-dead-centre input replaces thickness and meshing.
    /// </summary>
    private bool isCalcAll = true;
    /// <summary>
    /// Set while CheckSpringUseCountAndDeflection runs. The initial-pressure and stroke handlers
    /// skip their force recalculation and check while it is set, so clearing those inputs inside
    /// the check does not start another check.
    /// </summary>
    private bool isCheckProcWorking = false;

    void Start()
    {
        try{
            // Restores the stored shear coefficient from PlayerPrefs, defaulting to 35 when none
            // is saved.
            inptCoefficient.text = PlayerPrefs.GetFloat("ShearCoefficient", 35.0f).ToString();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Recomputes processing pressure = thickness × processing length × shear coefficient, e.g. 1.6
    /// × 100 × 35 = 5600 kgf. It writes the value to the pressure field and label 0, then refreshes
    /// the spring forces and label 17.
    /// </summary>
    public void ChangeInputThickness()
    {
        try{

            string thickness = inptThickness.text;
            string procLength = inptProcessLength.text;
            string shearCoefficient = inptCoefficient.text;

            // All three inputs must be non-empty; otherwise nothing is updated and the old
            // pressure stays.
            if (thickness != string.Empty && procLength != string.Empty && shearCoefficient != string.Empty)
            {

                // A non-numeric entry throws here; the catch logs it and leaves every output
                // unchanged.
                float conThickness = float.Parse(thickness);
                float conProcLength = float.Parse(procLength);
                float conShearCoefficient = float.Parse(shearCoefficient);

                float pressResult = conThickness * conProcLength * conShearCoefficient;
                // Round keeps two decimals, so 1234.567 becomes 1234.57.
                pressResult = Round(pressResult, -2);

                inptPressure.text = pressResult.ToString();

                // A zero result, e.g. with a zero thickness, shows the placeholder instead of "0
                // kgf".
                if (pressResult == 0)
                {
                    txtDisplayTexts[0].text = NONE_VALUE;
                }
                else
                {
                    txtDisplayTexts[0].text = pressResult.ToString() + " kgf";
                }

                // Forces are recomputed after the pressure field is written, because
                // AturyokuKeisan2 parses inptPressure.text to decide whether the processing-start
                // rows are shown.
                AturyokuKeisan();
                Tawami_Hyoji();

            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Same calculation as ChangeInputThickness, run when the processing length changes; both must
    /// stay in step.
    /// </summary>
    public void ChangeInputProcessLength()
    {
        try{
            string thickness = inptThickness.text;
            string procLength = inptProcessLength.text;
            string shearCoefficient = inptCoefficient.text;
            if (thickness != string.Empty && procLength != string.Empty && shearCoefficient != string.Empty)
            {

                float conThickness = float.Parse(thickness);
                float conProcLength = float.Parse(procLength);
                float conShearCoefficient = float.Parse(shearCoefficient);

                float pressResult = conThickness * conProcLength * conShearCoefficient;
                // Two-decimal rounding through Round.
                pressResult = Round(pressResult, -2);

                inptPressure.text = pressResult.ToString();

                if (pressResult == 0)
                {
                    txtDisplayTexts[0].text = NONE_VALUE;
                }
                else
                {
                    txtDisplayTexts[0].text = pressResult.ToString() + " kgf";
                }

                // Refreshes forces after the new pressure is in place, then refreshes label 17.
                AturyokuKeisan();
                Tawami_Hyoji();
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }


    /// <summary>
    /// Same calculation again, run when the shear coefficient changes.
    /// </summary>
    public void ChangeInputCoefficient()
    {
        try{
            string thickness = inptThickness.text;
            string procLength = inptProcessLength.text;
            string shearCoefficient = inptCoefficient.text;

            // An empty coefficient skips the update entirely.
            if (thickness != string.Empty && procLength != string.Empty && shearCoefficient != string.Empty)
            {

                float conThickness = float.Parse(thickness);
                float conProcLength = float.Parse(procLength);
                float conShearCoefficient = float.Parse(shearCoefficient);

                float pressResult = conThickness * conProcLength * conShearCoefficient;
                pressResult = Round(pressResult, -2);

                inptPressure.text = pressResult.ToString();

                if (pressResult == 0)
                {
                    txtDisplayTexts[0].text = NONE_VALUE;
                }
                else
                {
                    txtDisplayTexts[0].text = pressResult.ToString() + " kgf";
                }

                // Pressure feeds the processing-start condition in AturyokuKeisan2, so that runs
                // after the field is set.
                AturyokuKeisan();
                Tawami_Hyoji();
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Stripping force = pressure × percentage / 100, e.g. 5600 × 5 × 0.01 = 280 kgf, written to
    /// the stripping field and label 1.
    /// </summary>
    public void ChangeInputPressure()
    {
        try{
            // An empty or non-numeric pressure or percentage throws; the catch leaves the
            // stripping values as they were.
            float conPressure = float.Parse(inptPressure.text);
            float conPercentage = float.Parse(inptPercentage.text);

            float strippingResult = (conPressure * conPercentage) * 0.01f;
            strippingResult = Round(strippingResult, -2);

            inptStripping.text = strippingResult.ToString();

            // Zero stripping shows the placeholder on label 1, while the input field still gets
            // "0".
            if (strippingResult == 0)
            {
                txtDisplayTexts[1].text = NONE_VALUE;
            }
            else
            {
                txtDisplayTexts[1].text = strippingResult.ToString() + " kgf";
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Same stripping calculation as ChangeInputPressure, followed by a refresh of the
    /// processing-start deflection label.
    /// </summary>
    public void ChangeInputPercentage()
    {
        try{
            float conPressure = float.Parse(inptPressure.text);
            float conPercentage = float.Parse(inptPercentage.text);

            // E.g. pressure 5600 with 10 % gives 560 kgf.
            float strippingResult = (conPressure * conPercentage) * 0.01f;
            strippingResult = Round(strippingResult, -2);

            inptStripping.text = strippingResult.ToString();

            if (strippingResult == 0)
            {
                txtDisplayTexts[1].text = NONE_VALUE;
            }
            else
            {
                txtDisplayTexts[1].text = strippingResult.ToString() + " kgf";
            }

            // Refreshes labels 16 and 17; unlike the pressure handler, this one does it.
            Tawami_Hyoji();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Order matters: compressed length and remaining deflection first, then forces and the limit
    /// check, then label 17, and in spring-only mode SpOnly last. SpOnly must be last so its
    /// bottom-dead-based value ends up on label 17 over the one Tawami_Hyoji writes.
    /// </summary>
    public void ChangeInputInitialPressure()
    {
        try{
            assyuku_Hyoji();
            // Updates the remaining-deflection label against the current usage limit before forces
            // are computed.
            calcMaxDeflection();

            if (!isCheckProcWorking)
            {
                // When this branch runs, AturyokuKeisan refreshes tawami2 before the limit check
                // reads it; the check must not run first.
                if (SpecDetailContainer.specDetail.Nmm.ToString() != string.Empty)
                {
                    AturyokuKeisan();
                    CheckSpringUseCountAndDeflection();
                }
                else
                {
                    // Otherwise label 3 shows preload + stroke directly; an empty field throws
                    // here and is logged.
                    float iniPress = float.Parse(inptInitialPress.text);
                    float stroke = float.Parse(inptStroke.text);

                    // E.g. preload 3 and stroke 10 give "13", which DeflectionTxtUpdate then
                    // copies to label 18.
                    txtDisplayTexts[3].text = (iniPress + stroke).ToString();

                    DeflectionTxtUpdate();
                }
            }
            Tawami_Hyoji();

            // In spring-pressure-only mode the bottom-dead-centre values overwrite labels 8–10 and
            // 17.
            if (!isCalcAll)
            {
                SpOnly();
            }


        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Mirror of ChangeInputInitialPressure for the stroke field, with the same order of steps.
    /// </summary>
    public void ChangeInputStroke()
    {
        try{
            // Compressed length needs a non-empty stroke; with an empty stroke label 4 is left as
            // is.
            assyuku_Hyoji();
            calcMaxDeflection();

            if (!isCheckProcWorking)
            {
                if (SpecDetailContainer.specDetail.Nmm.ToString() != string.Empty)
                {

                    // Forces first so tawami2 holds preload + stroke when the limit check compares
                    // it.
                    AturyokuKeisan();
                    CheckSpringUseCountAndDeflection();


                }
                else
                {
                    // Without this branch's force pass, label 3 gets the raw preload + stroke sum.
                    float iniPress = float.Parse(inptInitialPress.text);
                    float stroke = float.Parse(inptStroke.text);

                    txtDisplayTexts[3].text = (iniPress + stroke).ToString();

                    DeflectionTxtUpdate();

                }
            }

            // Refreshes labels 16 and 17 from the current preload, stroke, meshing and thickness.
            Tawami_Hyoji();

            // SpOnly runs last so its label 17 value wins in spring-pressure-only mode.
            if (!isCalcAll)
            {
                SpOnly();
            }


        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Copies the spring count to label 2, with an empty, zero or negative value shown as 1, then
    /// recomputes forces.
    /// </summary>
    public void ChangeInputSpUsage()
    {
        try{
            var spUsagePos = inptUsage.text;

            // int.Parse throws on a decimal or non-numeric entry such as "2.5", so label 2 and the
            // forces keep their earlier values.
            if (spUsagePos == string.Empty || int.Parse(spUsagePos) <= 0)
            {
                txtDisplayTexts[2].text = "1";
            }
            else
            {
                txtDisplayTexts[2].text = spUsagePos;
            }

            // Totals scale with the count, so all force labels are refreshed.
            AturyokuKeisan();
            Tawami_Hyoji();

            // In spring-only mode the bottom-dead totals on labels 9 and 10 also depend on the
            // count.
            if (!isCalcAll)
            {
                SpOnly();
            }


        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Meshing changes the processing-start deflection, so forces and label 17 are refreshed.
    /// </summary>
    public void ChangeInputMeshing()
    {
        try{
            AturyokuKeisan();
            Tawami_Hyoji();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// The bottom-dead-centre input only affects the spring-only values, so only SpOnly runs.
    /// </summary>
    public void ChangeInputBtmDead()
    {
        try{
            SpOnly();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }


    /// <summary>
    /// Spring-only calculation: deflection = preload + stroke − bottom dead, e.g. 3 + 10 − 4 = 9.
    /// It writes that deflection to label 17, and with a spring selected the forces to labels 8–10.
    /// </summary>
    private void SpOnly()
    {
        try{
            // 下死点加工を計算する
            float tawami = 0;
            float aturyoku_kg = 0;
            float aturyoku_n = 0;
            float aturyoku_kg_mult = 0;
            float aturyoku_n_mult = 0;

            var btmDeadStr = inptBtmDead.text;
            var iniPressStr = inptInitialPress.text;
            var strokeStr = inptStroke.text;

            // All three inputs are needed; otherwise labels 8, 9, 10 and 17 show the placeholder.
            if (btmDeadStr != string.Empty && iniPressStr != string.Empty && strokeStr != string.Empty)
            {

                var iniPress = float.Parse(iniPressStr);
                var stroke = float.Parse(strokeStr);
                var btmDead = float.Parse(btmDeadStr);

                tawami = iniPress + stroke - btmDead;
                tawami = Round(tawami, -2);

                // With no spring selected only the deflection can be shown, since no rates are
                // available.
                if (SpecDetailContainer.specDetail.SpecNo == string.Empty)
                {
                    // A positive deflection gets a tinted background colour; zero or negative
                    // stays white.
                    if (tawami <= 0)
                    {
                        txtDisplayTexts[17].color = Color.white;
                    }
                    else
                    {
                        txtDisplayTexts[17].color = new Color(1f, 1f, 0.7529412f);
                    }

                    txtDisplayTexts[17].text = tawami.ToString();
                }
                else
                {
                    // E.g. deflection 9 with 1.02 kgf/mm gives 9.18 kg per spring.
                    aturyoku_kg = tawami * SpecDetailContainer.specDetail.Kgfmm;
                    aturyoku_n = tawami * SpecDetailContainer.specDetail.Nmm;

                    var usage = inptUsage.text;

                    // Empty, zero or negative counts are treated as one spring.
                    if (usage == string.Empty || int.Parse(usage) <= 0)
                    {
                        usage = "1";
                    }

                    var spUsage = int.Parse(usage);

                    // Totals are taken from the unrounded per-spring values, e.g. 9.18 × 2 =
                    // 18.36.
                    aturyoku_kg_mult = aturyoku_kg * spUsage;
                    aturyoku_n_mult = aturyoku_n * spUsage;

                    aturyoku_kg = Round(aturyoku_kg, -2);
                    aturyoku_n = Round(aturyoku_n, -2);

                    // Zero or negative forces, such as from a bottom dead beyond preload + stroke,
                    // show the placeholder.
                    txtDisplayTexts[8].text = aturyoku_kg <= 0 ? NONE_VALUE : aturyoku_kg.ToString();
                    txtDisplayTexts[9].text = aturyoku_kg_mult <= 0 ? NONE_VALUE : aturyoku_kg_mult.ToString();
                    txtDisplayTexts[10].text = aturyoku_n_mult <= 0 ? NONE_VALUE : aturyoku_n_mult.ToString();

                    // Same colour rule as the no-spring branch.
                    if (tawami <= 0)
                    {
                        txtDisplayTexts[17].color = Color.white;
                    }
                    else
                    {
                        txtDisplayTexts[17].color = new Color(1f, 1f, 0.7529412f);
                    }

                    txtDisplayTexts[17].text = tawami.ToString();
                }




            }
            else
            {
                txtDisplayTexts[8].text = NONE_VALUE;
                txtDisplayTexts[9].text = NONE_VALUE;
                txtDisplayTexts[10].text = NONE_VALUE;
                txtDisplayTexts[17].text = NONE_VALUE;
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Recomputes every force field and label, then shows tawami2 on label 3 and mirrors it to
    /// label 18. Resetting label 3 to white undoes the red NG state set by
    /// CheckSpringUseCountAndDeflection.
    /// </summary>
    private void AturyokuKeisan()
    {
        try{
            AturyokuKeisan2();

            // Only label 3's colour is reset; other label colours are left alone.
            if (txtDisplayTexts[3].color != Color.white)
            {
                txtDisplayTexts[3].color = Color.white;
            }

            txtDisplayTexts[3].text = tawami2.ToString();
            // Must follow the text write so label 18 copies the new deflection, not the old one.
            DeflectionTxtUpdate();


        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Core force calculation. Deflection times rate (Nmm or Kgfmm), times the spring count for
    /// totals, for three points: preload, processing start (tawami1) and final (tawami2). E.g. Nmm
    /// 10, preload 3, stroke 10, meshing 2, thickness 1.6 and 4 springs give tawami1 9.4, N1 94 per
    /// spring and 376 total, and tawami2 13, N2 130 per spring and 520 total.
    /// </summary>
    private void AturyokuKeisan2()
    {
        try{
            // All results are zeroed before any parsing, so a parse failure below leaves zeros
            // rather than results from an earlier input.
            aturyoku_N = 0;
            aturyoku_N_1p = 0;
            aturyoku_N1 = 0;
            aturyoku_N1_1p = 0;
            aturyoku_Kg = 0;
            aturyoku_Kg_1p = 0;
            aturyoku_Kg1 = 0;
            aturyoku_Kg1_1p = 0;
            aturyoku_N2 = 0;
            aturyoku_N2_1p = 0;
            aturyoku_Kg2 = 0;
            aturyoku_Kg2_1p = 0;
            tawami1 = 0;
            tawami2 = 0;

            var Nmm = SpecDetailContainer.specDetail.Nmm;
            var Kgfmm = SpecDetailContainer.specDetail.Kgfmm;
            // Empty inputs count as 0, but non-numeric ones throw and end the calculation with the
            // zeroed fields.
            var shokuatu = inptInitialPress.text == string.Empty ? 0 : float.Parse(inptInitialPress.text);
            var strok = inptStroke.text == string.Empty ? 0 : float.Parse(inptStroke.text);
            var sousuu = inptMeshing.text == string.Empty ? 0 : float.Parse(inptMeshing.text);
            var thickness = inptThickness.text == string.Empty ? 0 : float.Parse(inptThickness.text);
            var usage = inptUsage.text;

            // Empty, zero or negative counts are treated as one spring.
            if (usage == string.Empty || int.Parse(usage) <= 0)
            {
                usage = "1";
            }

            var spUsage = int.Parse(usage);

            // The pressure field is parsed without an empty check, so an empty pressure stops the
            // method here with all forces at zero and the labels unchanged.
            var press = float.Parse(inptPressure.text);

            aturyoku_N = Nmm * shokuatu * spUsage;
            aturyoku_N_1p = Nmm * shokuatu;
            aturyoku_Kg = Kgfmm * shokuatu * spUsage;
            aturyoku_Kg_1p = Kgfmm * shokuatu;

            // Processing starts once meshing and sheet thickness have been taken up, e.g. 3 + 10 −
            // (2 + 1.6) = 9.4.
            tawami1 = shokuatu + strok - (sousuu + thickness);
            aturyoku_N1 = Nmm * tawami1 * spUsage;
            aturyoku_N1_1p = Nmm * tawami1;
            aturyoku_Kg1 = Kgfmm * tawami1 * spUsage;
            aturyoku_Kg1_1p = Kgfmm * tawami1;

            // Final deflection at the end of the stroke; tawami2 itself is not rounded and is what
            // label 3 shows.
            tawami2 = shokuatu + strok;
            aturyoku_N2 = Nmm * tawami2 * spUsage;
            aturyoku_N2_1p = Nmm * tawami2;
            aturyoku_Kg2 = Kgfmm * tawami2 * spUsage;
            aturyoku_Kg2_1p = Kgfmm * tawami2;

            // Every force is rounded to two decimals after the totals are formed, so a total may
            // differ slightly from the rounded per-spring value times the count.
            aturyoku_N = Round(aturyoku_N, -2);
            aturyoku_N_1p = Round(aturyoku_N_1p, -2);
            aturyoku_Kg = Round(aturyoku_Kg, -2);
            aturyoku_Kg_1p = Round(aturyoku_Kg_1p, -2);
            aturyoku_N1 = Round(aturyoku_N1, -2);
            aturyoku_N1_1p = Round(aturyoku_N1_1p, -2);
            aturyoku_Kg1 = Round(aturyoku_Kg1, -2);
            aturyoku_Kg1_1p = Round(aturyoku_Kg1_1p, -2);
            aturyoku_N2 = Round(aturyoku_N2, -2);
            aturyoku_N2_1p = Round(aturyoku_N2_1p, -2);
            aturyoku_Kg2 = Round(aturyoku_Kg2, -2);
            aturyoku_Kg2_1p = Round(aturyoku_Kg2_1p, -2);

            // Preload and final per-spring kg show the placeholder when exactly zero.
            txtDisplayTexts[5].text = aturyoku_Kg_1p != 0 ? aturyoku_Kg_1p.ToString() : NONE_VALUE;
            txtDisplayTexts[11].text = aturyoku_Kg2_1p != 0 ? aturyoku_Kg2_1p.ToString() : NONE_VALUE;

            // Processing-start rows are meaningful only when a processing pressure and a meshing
            // value exist; otherwise placeholders. ShowCalculateResult uses the same condition for
            // its report rows.
            if (press != 0 && sousuu != 0)
            {
                txtDisplayTexts[8].text = aturyoku_Kg1_1p.ToString();
            }
            else
            {
                txtDisplayTexts[8].text = NONE_VALUE;
            }
            // Totals in kg for preload and final compression.
            txtDisplayTexts[6].text = aturyoku_Kg != 0 ? aturyoku_Kg.ToString() : NONE_VALUE;
            txtDisplayTexts[12].text = aturyoku_Kg2 != 0 ? aturyoku_Kg2.ToString() : NONE_VALUE;

            if (press != 0 && sousuu != 0)
            {
                txtDisplayTexts[9].text = aturyoku_Kg1.ToString();
            }
            else
            {
                txtDisplayTexts[9].text = NONE_VALUE;
            }

            // Totals in N for preload and final compression; per-spring N values stay in fields
            // and are only used by the report.
            txtDisplayTexts[7].text = aturyoku_N != 0 ? aturyoku_N.ToString() : NONE_VALUE;
            txtDisplayTexts[13].text = aturyoku_N2 != 0 ? aturyoku_N2.ToString() : NONE_VALUE;

            if (press != 0 && sousuu != 0)
            {
                txtDisplayTexts[10].text = aturyoku_N1.ToString();
            }
            else
            {
                txtDisplayTexts[10].text = NONE_VALUE;
            }


        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Scales by 100, rounds to the nearest integer with Mathf.RoundToInt and divides back, giving
    /// two decimals, e.g. 12.346 → 1234.6 → 1235 → 12.35. Mathf.RoundToInt sends an exact .5 to the
    /// even integer.
    /// </summary>
    private float Round(float tgtVal, int place)
    {
        try{
            return Mathf.RoundToInt(tgtVal * 100) / 100f;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
            // −9999 is returned if rounding throws.
            return -9999;
        }

    }

    /// <summary>
    /// Shows the preload on label 16 and the processing-start deflection, preload + stroke −
    /// (meshing + thickness), on label 17. E.g. 3 + 10 − (2 + 1.6) = 9.4. Empty inputs count as 0
    /// for the tests.
    /// </summary>
    private void Tawami_Hyoji()
    {
        try{
            var iniPress = inptInitialPress.text;
            var thickness = inptThickness.text;
            var sousuu = inptMeshing.text;

            var iniPressf = iniPress == string.Empty ? 0 : float.Parse(iniPress);
            var f_thickness = thickness == string.Empty ? 0 : float.Parse(thickness);
            var f_sousuu = sousuu == string.Empty ? 0 : float.Parse(sousuu);


            // An empty or zero preload shows the placeholder; otherwise the raw text is shown as
            // typed.
            if (inptInitialPress.text == string.Empty || iniPressf == 0)
            {
                txtDisplayTexts[16].text = NONE_VALUE;
            }
            else
            {
                txtDisplayTexts[16].text = iniPress;
            }

            // Label 17 needs both a thickness and a meshing value; either missing or zero gives
            // the placeholder.
            if (thickness == string.Empty || f_thickness == 0)
            {
                txtDisplayTexts[17].text = NONE_VALUE;
            }
            else if (sousuu == string.Empty || f_sousuu == 0)
            {
                txtDisplayTexts[17].text = NONE_VALUE;
            }
            else
            {
                // Stroke is parsed without an empty check, so an empty stroke throws here and
                // label 17 keeps its previous text.
                float stroke = float.Parse(inptStroke.text);
                float tmp = iniPressf + stroke - (f_sousuu + f_thickness);
                tmp = Round(tmp, -2);

                // Zero or negative means processing would start before any deflection; that stays
                // white, positive gets a tint.
                if (tmp <= 0)
                {
                    txtDisplayTexts[17].color = Color.white;
                }
                else
                {
                    txtDisplayTexts[17].color = new Color(0.9411765f, 0.972549f, 1f);
                }

                txtDisplayTexts[17].text = tmp.ToString();

            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Mirrors label 3 to label 18. An NG state passes through as "NG", and a text of exactly "0"
    /// clears labels 16–18 to the placeholder.
    /// </summary>
    private void DeflectionTxtUpdate()
    {
        try{
            if (txtDisplayTexts[3].text == NG_VALUE)
            {
                txtDisplayTexts[18].text = NG_VALUE;
            }
            else if (txtDisplayTexts[3].text == "0")
            {
                txtDisplayTexts[16].text = NONE_VALUE;
                txtDisplayTexts[17].text = NONE_VALUE;
                txtDisplayTexts[18].text = NONE_VALUE;
            }
            else
            {
                txtDisplayTexts[18].text = txtDisplayTexts[3].text;
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Writes the compressed spring length to label 4; ShowCalculateResult and the message panel
    /// read it from there.
    /// </summary>
    private void assyuku_Hyoji()
    {
        try{
            string iniPressStr = inptInitialPress.text;
            string strokeStr = inptStroke.text;

            // E.g. free length 50, preload 3 and stroke 10 give 37.
            if (strokeStr != string.Empty)
            {
                // Compressed length = free spring length − (preload + stroke), an empty preload
                // counting as 0. It is left untouched when the stroke is empty.
                var springLength = SpecDetailContainer.specDetail.SpringLength - ((iniPressStr == string.Empty ? 0 : float.Parse(iniPressStr)) + float.Parse(strokeStr));
                txtDisplayTexts[4].text = springLength.ToString();
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Shows the deflection still available under the selected usage limit: currentMaxDeflection
    /// minus the preload and stroke entered. E.g. 20 − 3 − 5 = 12.0. The label turns red at 0.09 or
    /// below and a tinted colour above it.
    /// </summary>
    private void calcMaxDeflection()
    {
        try{
            bool isIniIn = false;
            bool isStrkIn = false;
            string iniPressStr = inptInitialPress.text;
            string strokeStr = inptStroke.text;
            float iniPressFloat = 0;
            float strokeFloat = 0;
            float maxDef = 0;

            // Fields that are empty or exactly "0" are treated as not entered and subtract
            // nothing.
            if (iniPressStr != string.Empty && iniPressStr != "0")
            {
                iniPressFloat = float.Parse(iniPressStr);
                isIniIn = true;
            }
            if (strokeStr != string.Empty && strokeStr != "0")
            {
                strokeFloat = float.Parse(strokeStr);
                isStrkIn = true;
            }

            if (isIniIn == true && isStrkIn == true)
            {
                maxDef = currentMaxDeflection - iniPressFloat - strokeFloat;
                // "F1" shows one decimal, so 11.96 appears as 12.0.
                txtMaxDeflection.text = maxDef.ToString("F1");

            }
            else if (isIniIn == true && isStrkIn == false)
            {
                maxDef = currentMaxDeflection - iniPressFloat;
                txtMaxDeflection.text = maxDef.ToString("F1");

            }
            else if (isIniIn == false && isStrkIn == true)
            {
                maxDef = currentMaxDeflection - strokeFloat;
                txtMaxDeflection.text = maxDef.ToString("F1");
            }
            else
            {
                // With neither value entered the limit is shown unformatted, with its full
                // decimals.
                maxDef = currentMaxDeflection;
                txtMaxDeflection.text = currentMaxDeflection.ToString();
            }

            // The colour test uses the unrounded difference, so 0.08 is red even though "F1" would
            // show 0.1.
            if (maxDef <= 0.09)
            {
                txtMaxDeflection.color = Color.red;
            }
            else
            {
                txtMaxDeflection.color = new Color(0.5529412f, 1f, 0.5529412f);
            }

        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Builds the multi-line report and opens it in a message panel. In full mode it lists the
    /// processing data; in spring-only mode the bottom dead replaces meshing and thickness. It then
    /// lists spring data, deflections, kg and N forces and the usage count, reading most numbers
    /// back from the labels that the change handlers filled.
    /// </summary>
    public void ShowCalculateResult()
    {
        try{
            var at = 0; // 加工エリア（単一条件）を表示したか否か

            var sp = 0; // 計算結果行数　20行以上はスクロールされてしまうので注意

            syuuatu = 0;
            kakou = 0;
            kaisiatsuN = 0;

            string txtShowResult = string.Empty;

            // The preload text is normalised only for calculations; the report still prints the
            // typed text in its "mm" rows.
            var iniPress = inptInitialPress.text;

            // A preload that is empty or not positive becomes "0" for the totals and the kg and N
            // rows below.
            if (iniPress == "" || float.Parse(iniPress) <= 0)
            {
                iniPress = "0";
            }

            // Full-calculation mode.
            if (isCalcAll == true)
            {
                if (inptThickness.text != "")
                {
                    at++;
                }
                if (inptProcessLength.text != "")
                {
                    at++;
                }

                // An empty meshing field is set to "0" so the float.Parse calls on it further down
                // do not throw.
                if (inptMeshing.text == "")
                {
                    inptMeshing.text = "0";
                }

                var f_iniPress = float.Parse(iniPress);

                // Empty or non-positive stroke, meshing and thickness count as 0.
                var f_strok = inptStroke.text == "" || float.Parse(inptStroke.text) <= 0 ? 0 : float.Parse(inptStroke.text);
                var f_sousuu = inptMeshing.text == "" || float.Parse(inptMeshing.text) <= 0 ? 0 : float.Parse(inptMeshing.text);
                var f_thickness = inptThickness.text == "" || float.Parse(inptThickness.text) <= 0 ? 0 : float.Parse(inptThickness.text);

                // E.g. preload 3 and stroke 10 give final 13; with meshing 2 and thickness 1.6,
                // processing starts at 9.4.
                syuuatu = f_iniPress + f_strok;
                kakou = syuuatu - (f_sousuu + f_thickness);

                if (inptProcessLength.text != "")
                {
                    txtShowResult += "加工長 = " + inptProcessLength.text + "m/m\n";
                    sp++;
                }
                if (inptThickness.text != "")
                {
                    txtShowResult += "板厚 = t" + inptThickness.text + "\n";
                    sp++;
                }
                // Pressure and stripping lines are added only when both length and thickness were
                // entered.
                if (inptProcessLength.text != "" && inptThickness.text != "")
                {
                    txtShowResult += "加工圧 = " + inptPressure.text + "kgf\n";
                    sp++;
                }
                if (inptProcessLength.text != "" && inptThickness.text != "")
                {
                    txtShowResult += "必要ストリッピング力 = (" + inptPercentage.text + "%) = " + inptStripping.text + "kgf\n";
                    sp++;
                }

                // A blank line separates the processing block from the spring block when any
                // processing data was listed.
                if (at != 0)
                {
                    txtShowResult += "\n";
                    sp++;
                }
                // With no spring selected a warning panel opens, and the result panel is still
                // opened at the end with only the lines gathered so far.
                if (SpecDetailContainer.specDetail.SpecNo == string.Empty)
                {
                    ShowMessagePanel("スプリングが選択されていません", "スプリング未選択", false);
                }
                else
                {
                    txtShowResult += SpecDetailContainer.specDetail.SpecNo + "\n";
                    sp++;
                    txtShowResult += "L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + "\n";
                    sp++;
                    txtShowResult += "kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + "\n";
                    sp++;
                    txtShowResult += "N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + "\n";
                    sp++;
                    txtShowResult += "圧縮長 = " + txtDisplayTexts[4].text + "mm\n";
                    sp++;
                }

                if (SpecDetailContainer.specDetail.SpecNo != string.Empty)
                {
                    var usage = inptUsage.text;

                    // Empty, zero or negative counts are treated as one spring.
                    if (usage == string.Empty || int.Parse(usage) <= 0)
                    {
                        usage = "1";
                    }

                    var spUsage = int.Parse(usage);

                    // Deflection and force sections appear only when a stroke has been entered.
                    if (inptStroke.text != string.Empty)
                    {
                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "---------- SPタワミ ---------\n";
                        sp++;
                        if (inptInitialPress.text != "")
                        {
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = 0mm\n";
                            sp++;
                        }
                        // Same condition AturyokuKeisan2 uses for labels 8–10, so these rows
                        // appear only when those labels hold values. An empty pressure field
                        // throws and shows the error panel.
                        if (float.Parse(inptMeshing.text) != 0 && float.Parse(inptPressure.text) != 0)
                        {
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm\n";
                            sp++;
                        }
                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm\n";
                        sp++;
                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "------------ kg ------------\n";
                        sp++;
                        // Uses the normalised preload, so an empty or negative preload prints a
                        // fixed zero row.
                        if (float.Parse(iniPress) > 0)
                        {
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm --> " + txtDisplayTexts[5].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[6].text + "kg\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = 0kg\n";
                            sp++;
                        }
                        if (float.Parse(inptMeshing.text) != 0 && float.Parse(inptPressure.text) != 0)
                        {
                            // Per-spring and total kg at processing start come from labels 8 and
                            // 9.
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm --> " + txtDisplayTexts[8].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[9].text + "kg\n";
                            sp++;
                        }
                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm --> " + txtDisplayTexts[11].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[12].text + "kg\n";
                        sp++;
                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "------------- N -----------\n";
                        sp++;
                        if (float.Parse(iniPress) > 0)
                        {
                            // N rows read per-spring values from fields and totals from labels 7,
                            // 10 and 13.
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm --> " + aturyoku_N_1p.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[7].text + "N\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = ON\n";
                            sp++;
                        }
                        if (float.Parse(inptMeshing.text) != 0 && float.Parse(inptPressure.text) != 0)
                        {
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm --> " + aturyoku_N1_1p.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[10].text + "N\n";
                            sp++;
                        }

                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm --> " + aturyoku_N2_1p.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[13].text + "N\n";
                        sp++;
                        txtShowResult += "\n";
                        sp++;
                        // Refreshes springUsageCount from the active toggle so the usage line
                        // matches the current selection.
                        SpUsageToggleCheck();
                        txtShowResult += "ST = " + inptStroke.text + "  ( 使用回数 " + springUsageCount.ToString() + "万回 )";
                        sp++;
                    }
                }

            }
            else // if radio button ProcOnly is checked
            {
                // Spring-only mode: empty or exactly "0" stroke and bottom dead count as 0.
                float f_inptStroke = inptStroke.text != string.Empty && inptStroke.text != "0" ? float.Parse(inptStroke.text) : 0;
                float f_inptBtmDead = inptBtmDead.text != string.Empty && inptBtmDead.text != "0" ? float.Parse(inptBtmDead.text) : 0;

                // E.g. preload 3, stroke 10 and bottom dead 4 give final 13 and processing start
                // 9.
                syuuatu = float.Parse(iniPress) + f_inptStroke;
                kakou = syuuatu - f_inptBtmDead;

                // Same spring block and missing-spring warning as in full mode.
                if (SpecDetailContainer.specDetail.SpecNo == string.Empty)
                {
                    ShowMessagePanel("スプリングが選択されていません", "スプリング未選択", false);
                }
                else
                {
                    txtShowResult += SpecDetailContainer.specDetail.SpecNo + "\n";
                    sp++;
                    txtShowResult += "L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + "\n";
                    sp++;
                    txtShowResult += "kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + "\n";
                    sp++;
                    txtShowResult += "N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + "\n";
                    sp++;
                    txtShowResult += "圧縮長 = " + txtDisplayTexts[4].text + "mm\n";
                    sp++;
                }

                if (SpecDetailContainer.specDetail.SpecNo != string.Empty)
                {
                    var usage = inptUsage.text;

                    if (usage == string.Empty || int.Parse(usage) <= 0)
                    {
                        usage = "1";
                    }

                    var spUsage = int.Parse(usage);

                    if (inptStroke.text != string.Empty)
                    {

                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "---------- SPタワミ ---------\n";
                        sp++;
                        if (inptInitialPress.text != string.Empty)
                        {
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = 0mm\n";
                            sp++;
                        }
                        // Processing-start rows appear only for a positive bottom dead; they read
                        // labels 8–10, which SpOnly fills in this mode.
                        if (inptBtmDead.text != string.Empty && float.Parse(inptBtmDead.text) > 0)
                        {
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm\n";
                        }
                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm\n";
                        sp++;

                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "------------ kg ------------\n";
                        sp++;

                        // Preload row uses the normalised value, as in full mode.
                        if (float.Parse(iniPress) > 0)
                        {
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm --> " + txtDisplayTexts[5].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[6].text + "kg\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = 0kg\n";
                            sp++;
                        }
                        if (inptBtmDead.text != string.Empty && float.Parse(inptBtmDead.text) > 0)
                        {
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm --> " + txtDisplayTexts[8].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[9].text + "kg\n";
                            sp++;
                        }

                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm --> " + txtDisplayTexts[11].text + "kgX" + spUsage.ToString() + "=" + txtDisplayTexts[12].text + "kg\n";
                        sp++;

                        txtShowResult += "\n";
                        sp++;
                        txtShowResult += "------------- N -----------\n";
                        sp++;

                        if (float.Parse(iniPress) > 0)
                        {
                            txtShowResult += "初圧 = " + inptInitialPress.text + "mm --> " + aturyoku_N_1p.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[7].text + "N\n";
                            sp++;
                        }
                        else
                        {
                            txtShowResult += "初圧 = ON\n";
                            sp++;
                        }

                        if (inptBtmDead.text != "" && float.Parse(inptBtmDead.text) > 0)
                        {
                            // The per-spring N value is derived from the total label. A label
                            // holding NONE_VALUE (no force, e.g. with the preload empty) counts as 0.
                            kaisiatsuN = txtDisplayTexts[10].text == NONE_VALUE ? 0 : float.Parse(txtDisplayTexts[10].text) / spUsage;
                            // E.g. a total of 18.36 N over 2 springs gives 9.18 N per spring.
                            txtShowResult += "加工開始 = " + kakou.ToString() + "mm --> " + kaisiatsuN.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[10].text + "N\n";
                            sp++;
                        }

                        txtShowResult += "終圧 = " + syuuatu.ToString() + "mm --> " + aturyoku_N2_1p.ToString() + "NX" + spUsage.ToString() + "=" + txtDisplayTexts[13].text + "N\n";
                        sp++;
                        txtShowResult += "\n";
                        sp++;
                        // Updates the shared usage count before printing it.
                        SpUsageToggleCheck();
                        txtShowResult += "ST = " + inptStroke.text + "  ( 使用回数 " + springUsageCount.ToString() + "万回 )";
                        sp++;
                    }
                }
            }

            // The report panel is opened with isDxf true, so the calculated values are also handed
            // to it.
            ShowMessagePanel(txtShowResult, "計算結果", true);
        }
        catch (Exception e)
        {
            // Any exception while building the report opens an error panel instead of the result.
            ShowMessagePanel("計算できませんでした", "エラー", false);
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Instantiates the pnlMessageWindow prefab from Resources, sets its text, title and UI state,
    /// and parents it under the object named "Canvas". When isDxf is true it also passes a
    /// dictionary of the current inputs, labels and computed fields to the panel.
    /// </summary>
    private void ShowMessagePanel(string msgText, string title, bool isDxf)
    {
        try{
            // Needs an active GameObject named "Canvas"; if none is found, the exception is logged
            // and no panel appears.
            Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
            GameObject tgtMsgPanelPrefab = (GameObject)Resources.Load("Prefabs/pnlMessageWindow");
            Vector3 pos = new Vector3(0, 0, 0);
            GameObject msgPanel = Instantiate(tgtMsgPanelPrefab, pos, Quaternion.identity);
            ManagerMessagePanel msgPlMgr = msgPanel.GetComponent<ManagerMessagePanel>();

            msgPlMgr.SetMsgText(msgText);
            msgPlMgr.SetTitleText(title);
            msgPlMgr.SetUIConditions(isDxf);

            if (isDxf == true)
            {
                // Keys are fixed strings read by ManagerMessagePanel; Dictionary.Add throws on a
                // repeated key, so each key must stay unique.
                Dictionary<string, string> returnData = new Dictionary<string, string>();
                {
                    returnData.Add("Thickness", inptThickness.text);
                    returnData.Add("procLength", inptProcessLength.text);
                    returnData.Add("InitPress", inptInitialPress.text);

                    returnData.Add("ProcPress", txtDisplayTexts[0].text);
                    returnData.Add("CompLength", txtDisplayTexts[4].text);
                    returnData.Add("SpInitPress", txtDisplayTexts[5].text);
                    returnData.Add("SpInitPressKgf", txtDisplayTexts[6].text);
                    returnData.Add("SpInitPressN", txtDisplayTexts[7].text);
                    returnData.Add("StartProc", txtDisplayTexts[8].text);
                    returnData.Add("StartProcKgf", txtDisplayTexts[9].text);
                    returnData.Add("StartProcN", txtDisplayTexts[10].text);
                    returnData.Add("SpBtmEndPress", txtDisplayTexts[11].text);
                    returnData.Add("SpBtmEndKgf", txtDisplayTexts[12].text);
                    returnData.Add("SpBtmEndN", txtDisplayTexts[13].text);

                    returnData.Add("Percentage", inptPercentage.text);
                    returnData.Add("Stroke", inptStroke.text);
                    returnData.Add("RequireStripping", txtDisplayTexts[1].text);
                    returnData.Add("Meshing", inptMeshing.text);
                    returnData.Add("BtmDead", inptBtmDead.text);

                    returnData.Add("syuuatu", syuuatu.ToString());
                    returnData.Add("kakou", kakou.ToString());
                    returnData.Add("springUsageCount", springUsageCount.ToString());
                    returnData.Add("aturyoku_N_1p", aturyoku_N_1p.ToString());
                    returnData.Add("aturyoku_N1_1p", aturyoku_N1_1p.ToString());
                    returnData.Add("aturyoku_N2_1p", aturyoku_N2_1p.ToString());
                    returnData.Add("kaisiatsuN", kaisiatsuN.ToString());

                    var usage = inptUsage.text;

                    // Spring count rule as elsewhere: empty, zero or negative becomes 1.
                    if (usage == string.Empty || int.Parse(usage) <= 0)
                    {
                        usage = "1";
                    }

                    var spUsage = int.Parse(usage);

                    msgPlMgr.DeliveryData(returnData, isCalcAll, spUsage, true);
                }
            }

            // Parenting with worldPositionStays false keeps the prefab's own local layout under
            // the canvas.
            msgPanel.transform.SetParent(canvas.gameObject.transform, false);

        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Reads the label of the active usage toggle, found among its child Texts by the tag
    /// "toggleLabel". It sets springUsageCount and maxDeflection from the matching txtfmm label in
    /// the scene.
    /// </summary>
    private void SpUsageToggleCheck()
    {
        try{
            // First throws when no toggle in the group is on; the catch leaves both values
            // unchanged.
            var activeTgl = tglGroup.ActiveToggles().First();
            var gotText = activeTgl.GetComponentsInChildren<Text>().First(t => t.tag == "toggleLabel").text;

            switch (gotText)
            {
                case "100万回":

                    maxDeflection = float.Parse(GameObject.Find("txtfmm100").GetComponent<Text>().text);
                    springUsageCount = 100;
                    break;

                case "50万回":

                    maxDeflection = float.Parse(GameObject.Find("txtfmm50").GetComponent<Text>().text);
                    springUsageCount = 50;
                    break;

                case "30万回":

                    maxDeflection = float.Parse(GameObject.Find("txtfmm30").GetComponent<Text>().text);
                    springUsageCount = 30;
                    break;

                // A label matching none of the three cases changes nothing.
                default:

                    break;


            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// When the 100 toggle turns on, clears preload and stroke and loads the spring's Fmm100 limit.
    /// A null or placeholder limit becomes 0 and is shown as the placeholder.
    /// </summary>
    public void OnChangeToggle100(bool val)
    {
        try{
            if (val == true)
            {
                ClearIniPressAndStroke();

                if (SpecDetailContainer.specDetail.Fmm100 != null && SpecDetailContainer.specDetail.Fmm100 != NONE_VALUE)
                {
                    // float.Parse throws on any other non-numeric text; the catch keeps the
                    // previous limit.
                    currentMaxDeflection = float.Parse(SpecDetailContainer.specDetail.Fmm100);
                    txtMaxDeflection.text = SpecDetailContainer.specDetail.Fmm100;
                }
                else
                {
                    currentMaxDeflection = 0;
                    txtMaxDeflection.text = NONE_VALUE;
                }
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Same as OnChangeToggle100 for the 50 usage count and Fmm50.
    /// </summary>
    public void OnChangeToggle50(bool val)
    {
        try{
            // Turning a toggle off does nothing; the toggle turned on does the work.
            if (val == true)
            {
                ClearIniPressAndStroke();

                if (SpecDetailContainer.specDetail.Fmm50 != null && SpecDetailContainer.specDetail.Fmm50 != NONE_VALUE)
                {
                    currentMaxDeflection = float.Parse(SpecDetailContainer.specDetail.Fmm50);
                    txtMaxDeflection.text = SpecDetailContainer.specDetail.Fmm50;
                }
                else
                {
                    currentMaxDeflection = 0;
                    txtMaxDeflection.text = NONE_VALUE;
                }
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Same as OnChangeToggle100 for the 30 usage count and Fmm30.
    /// </summary>
    public void OnChangeToggle30(bool val)
    {
        try{
            if (val == true)
            {
                ClearIniPressAndStroke();

                if (SpecDetailContainer.specDetail.Fmm30 != null && SpecDetailContainer.specDetail.Fmm30 != NONE_VALUE)
                {
                    // The limit feeds calcMaxDeflection's remaining-deflection display.
                    currentMaxDeflection = float.Parse(SpecDetailContainer.specDetail.Fmm30);
                    txtMaxDeflection.text = SpecDetailContainer.specDetail.Fmm30;
                }
                else
                {
                    currentMaxDeflection = 0;
                    txtMaxDeflection.text = NONE_VALUE;
                }
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Empties preload and stroke and sets meshing to "0", as done on every usage toggle change.
    /// </summary>
    public void ClearIniPressAndStroke()
    {
        try{
            inptInitialPress.text = string.Empty;
            inptStroke.text = string.Empty;
            inptMeshing.text = "0";
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Switches to full-calculation mode only when not already in it. It clears spring inputs, sets
    /// the count to 1, and enables the processing inputs while disabling bottom dead.
    /// </summary>
    public void OnClickToggleCalcAll()
    {
        try{
            if (isCalcAll == false)
            {
                isCalcAll = true;

                inptInitialPress.text = string.Empty;
                inptStroke.text = string.Empty;
                inptUsage.text = "1";
                inptBtmDead.text = string.Empty;
                inptThickness.interactable = true;
                inptProcessLength.interactable = true;
                inptCoefficient.interactable = true;
                inptPercentage.interactable = true;
                inptMeshing.interactable = true;
                inptBtmDead.interactable = false;
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Switches to spring-pressure-only mode only when not already in it. It empties the processing
    /// inputs, restores the stored shear coefficient, percentage 5 and meshing 0, then locks the
    /// processing inputs and enables bottom dead.
    /// </summary>
    public void OnClickToggleCalcSpPressOnly()
    {
        try{
            if (isCalcAll == true)
            {
                isCalcAll = false;

                inptThickness.text = string.Empty;
                inptProcessLength.text = string.Empty;
                inptCoefficient.text = PlayerPrefs.GetFloat("ShearCoefficient", 35.0f).ToString();
                inptPressure.text = "0";
                inptStripping.text = "0";
                inptPercentage.text = "5";
                inptInitialPress.text = string.Empty;
                inptStripping.text = string.Empty;
                inptUsage.text = "1";
                inptMeshing.text = "0";

                inptThickness.interactable = false;
                inptProcessLength.interactable = false;
                inptCoefficient.interactable = false;
                inptPercentage.interactable = false;
                inptMeshing.interactable = false;
                inptBtmDead.interactable = true;
            }

        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Compares tawami2 with the limit of the active usage toggle. If the deflection is larger,
    /// e.g. 15 against 12, it shows an error panel, clears preload and stroke plus bottom dead or
    /// meshing by mode, and marks labels 3 and 18 NG. It then recomputes forces from the cleared
    /// inputs.
    /// </summary>
    public void CheckSpringUseCountAndDeflection()
    {
        try{
            isCheckProcWorking = true;

            // Refreshes maxDeflection first so the comparison uses the current toggle, not an
            // earlier one.
            SpUsageToggleCheck();
            if (maxDeflection < tawami2)
            {
                var tmpMsg = "スプリングのタワミ量が 使用範囲をこえています\n" + springUsageCount.ToString() + "万回 使用できるタワミ量は" + maxDeflection.ToString() + "/mmです\n" +
                "\nスプリングを変更するか 使用回数を変更してください" + "\n\n[現在のタワミ量 ---> " + tawami2.ToString() + "/mm]";

                ShowMessagePanel(tmpMsg, "入力値エラー", false);

                inptInitialPress.text = string.Empty;
                inptStroke.text = string.Empty;

                if (isCalcAll == false)
                {
                    inptBtmDead.text = string.Empty;
                }
                else
                {
                    // In full mode meshing goes back to "0", so parsing it later does not throw.
                    inptMeshing.text = "0";
                }

                txtDisplayTexts[3].color = Color.red;
                txtDisplayTexts[3].text = NG_VALUE;
                DeflectionTxtUpdate();
                // Empty preload and stroke count as 0 in AturyokuKeisan2, so the force labels drop
                // back to zero or the placeholder while label 3 keeps NG.
                AturyokuKeisan2();
            }
            isCheckProcWorking = false;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

    /// <summary>
    /// Resets every input to its default (coefficient from PlayerPrefs, percentage 5, count 1,
    /// pressure, stripping and meshing 0) and puts the placeholder on labels 0, 3 and 4.
    /// </summary>
    public void OnClickClearAllValue()
    {
        try{
            inptThickness.text = string.Empty;
            inptProcessLength.text = string.Empty;
            inptCoefficient.text = PlayerPrefs.GetFloat("ShearCoefficient", 35.0f).ToString();
            inptPercentage.text = "5";
            inptPressure.text = "0";
            inptStripping.text = "0";
            inptInitialPress.text = string.Empty;
            inptStroke.text = string.Empty;
            inptUsage.text = "1";
            inptMeshing.text = "0";
            inptBtmDead.text = string.Empty;

            txtDisplayTexts[0].text = NONE_VALUE;
            txtDisplayTexts[3].text = NONE_VALUE;
            txtDisplayTexts[4].text = NONE_VALUE;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }

    }

}
