/*
 * Searches spring tables for coil springs of the entered outer diameter that give enough pressure
 * at the start of processing. The toggle handlers choose which maximum-deflection column the query
 * reads. ShowCalculateResult clears earlier results, then SearchConformSpring queries every round
 * and square spring table listed in WireTypeEntity into mListSdcfs. CalculateProcessPressure then
 * filters that list and writes the matching spec numbers to the result text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ManagerCoilSpringSearch : MonoBehaviour
{
    [Header("板厚入力欄")]
    public InputField inptThicknessB;
    [Header("カミアイ入力欄")]
    public InputField inptEngagementB;
    [Header("ストローク量入力欄")]
    public InputField inptPadStrokeB;
    [Header("使用本数入力欄")]
    public InputField inptUsedNumB;
    [Header("スプリング外径入力欄")]
    public InputField inptSpringDiameterB;
    [Header("圧縮長入力欄")]
    public InputField inptCompressionLengthB;
    [Header("加工開始時の必要圧力入力欄")]
    public InputField inptRequiredPressure;
    [Header("使用回数のToggleGroup。「100万回」のトグルにアタッチしてある")]
    public ToggleGroup tglGroup;
    [Header("トグル 使用回数100万回")]
    public Toggle tgl100;
    [Header("トグル 使用回数50万回")]
    public Toggle tgl50;
    [Header("トグル 使用回数30万回")]
    public Toggle tgl30;
    [Header("検索結果表示用 TextMesh")]
    public TextMeshProUGUI txtSearchResult;

    private List<string> mListConformSpring = null;
    /// <summary>
    /// Collects matching spec numbers, one per line, for the result text; it is reset at the start
    /// of each search.
    /// </summary>
    private string mSpringNO = string.Empty;
    /// <summary>
    /// Column name used both in the SQL and when reading each row; it starts as the 50 column and
    /// changes only when a toggle turns on.
    /// </summary>
    private string mMaxDeflection = "fmm50";
    private List<SpecDetailContainerForSearch> mListSdcfs = null;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnChangeToggle100(bool val)
    {
        try
        {
            // Only the toggle being switched on changes the column; the one switched off in the
            // same group receives false and is ignored.
            if(val)
            {
                mMaxDeflection = "fmm100";
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    public void OnChangeToggle50(bool val)
    {
        try
        {
            if (val)
            {
                mMaxDeflection = "fmm50";
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    public void OnChangeToggle30(bool val)
    {
        try
        {
            if (val)
            {
                mMaxDeflection = "fmm30";
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    public void ShowCalculateResult()
    {
        try
        {
            // Nothing happens when no database is open; otherwise the earlier lists and result
            // text are cleared so that results from two searches never mix.
            if(ManagerAppScript.mSqlDB != null)
            {
                if(mListConformSpring != null)
                {
                    //初期化処理
                    mListConformSpring.Clear();
                    mListConformSpring = null;
                }
                if(mListSdcfs != null)
                {
                    mListSdcfs.Clear();
                    mListSdcfs = null;
                }
                
                txtSearchResult.text = string.Empty;
                mSpringNO = string.Empty;

                mListConformSpring = new List<string>();
                mListSdcfs = new List<SpecDetailContainerForSearch>();

                SearchConformSpring();
            }
        }
        catch (Exception e)
        {
            if (mListConformSpring != null)
            {
                //初期化処理
                mListConformSpring.Clear();
                mListConformSpring = null;
            }
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    void ShowMessagePanel(string msgText, string title, bool isDxf)
    {
        try
        {
            var cnvs = GameObject.Find("Canvas").GetComponent<Canvas>();
            var prfObj = (GameObject)Resources.Load("Prefabs/pnlMessageWindow");

            var msgWndPos = new Vector3(0f, 0f, 0f);
            var msgWndObj = Instantiate(prfObj, msgWndPos, Quaternion.identity);

            var mmp = msgWndObj.GetComponent<ManagerMessagePanel>();
            mmp.SetMsgText(msgText);
            mmp.SetTitleText(title);
            mmp.SetUIConditions(isDxf);

            msgWndObj.transform.SetParent(cnvs.gameObject.transform, false);
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    void SearchConformSpring()
    {
        try
        {
            foreach (var tgtSp in WireTypeEntity.roundSpringType)
            {
                QueryCoilSpring(tgtSp);
            }

            foreach (var tgtSp in WireTypeEntity.squareSpringType)
            {
                QueryCoilSpring(tgtSp);
            }

            CalculateProcessPressure();
        }
        catch(Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    void QueryCoilSpring(string tgtSpring)
    {
        try
        {
            float SpringDiameterB = float.Parse(inptSpringDiameterB.text);
            // The query keeps rows whose D1 equals the entered diameter and whose selected
            // deflection column is neither "---" nor 999; a non-numeric diameter throws before any
            // query runs.
            var strSQL = "select NO, L, kgf_mm," + mMaxDeflection + " from "
            + tgtSpring
            + " where D1 = " + SpringDiameterB
            + " and (" + mMaxDeflection + " != '---' AND " + mMaxDeflection + " != 999)";

            var tgt = ManagerAppScript.mSqlDB.ExecuteQuery(strSQL);
            if (tgt.Rows.Count > 0)
            {
                foreach (DataRow dr in tgt.Rows)
                {
                    var sdc = new SpecDetailContainerForSearch();
                    var specNo = (string)dr["NO"];
                    sdc.SpecNo = specNo;
                    sdc.SpringLength = float.Parse(dr["L"].ToString());
                    sdc.Kgfmm = float.Parse(dr["kgf_mm"].ToString());
                    // Reads the same column that the query selected, so each row's MaxDeflection
                    // matches the active toggle.
                    switch (mMaxDeflection)
                    {
                        case "fmm100":
                            sdc.MaxDeflection = float.Parse(dr["fmm100"].ToString());
                            break;
                        case "fmm50":
                            sdc.MaxDeflection = float.Parse(dr["fmm50"].ToString());
                            break;
                        case "fmm30":
                            sdc.MaxDeflection = float.Parse(dr["fmm30"].ToString());
                            break;
                    }
                    mListSdcfs.Add(sdc);
                }
            }
        }
        catch
        {
            // On failure the list is dropped and the exception rethrown, so SearchConformSpring
            // logs it and skips the pressure step.
            if (mListSdcfs != null)
            {
                mListSdcfs.Clear();
                mListSdcfs = null;
            }
            throw;
        }
    }

    void CalculateProcessPressure()
    {
        try
        {
            // All six fields must parse; any failure clears the result text and rethrows, and
            // SearchConformSpring logs the error.
            float ThicknessB = float.Parse(inptThicknessB.text);
            float EngagementB = float.Parse(inptEngagementB.text);
            float PadStrokeB = float.Parse(inptPadStrokeB.text);
            int UsedNumB = int.Parse(inptUsedNumB.text);
            float CompressionLengthB = float.Parse(inptCompressionLengthB.text);
            float RequiredPressure = float.Parse(inptRequiredPressure.text);

            foreach (var sdc in mListSdcfs)
            {
                float PerKgfmm = sdc.Kgfmm;
                float SpringLength = sdc.SpringLength;
                float MaxDeflection = sdc.MaxDeflection;

                // Set deflection is free length minus compressed length, and springs whose allowed
                // deflection is smaller are skipped: with L 60 and compressed length 50, a spring
                // needs at least 10.
                float setDeflection = SpringLength - CompressionLengthB;
                if ((MaxDeflection - setDeflection) < 0)
                {
                    continue;
                }

                // The pad stroke terms cancel, so the pressure is (set deflection − (thickness +
                // engagement)) × rate × count: (10 − 3) × 5 × 2 = 70, which matches when the
                // required pressure is at most 70.
                var cpPres = ((setDeflection - PadStrokeB + PadStrokeB - (ThicknessB + EngagementB)) * PerKgfmm) * UsedNumB;
                if (cpPres >= RequiredPressure)
                {
                    mSpringNO += sdc.SpecNo + "\r\n";
                }
                // The label is refreshed after every candidate, so it ends showing the full list,
                // or nothing if no spring matched.
                txtSearchResult.text = mSpringNO;
            }
        }
        catch
        {
            txtSearchResult.text = string.Empty;
            throw;
        }
    }
}
