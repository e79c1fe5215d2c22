/*
 * Turns a gas spring calculation result into a minimal DXF drawing made only of TEXT entities.
 * SetParameter stores the value dictionary, the spring count and the diagram name in fields.
 * CreateDXF must be called afterwards to read them, build the text lines and write them through
 * WritePairs to the writer it keeps in a shared field. A failure closes that writer, records the
 * error and returns false.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System;
using System.IO;
using System.Windows.Forms;

public partial class SpringDiagramCreatorGAS : MonoBehaviour
{
    private StreamWriter mStreamWriter = null;
    private Dictionary<string, string> mForDxfValues = null;

    private int mSpringAmount = 0;
    private string mDiagramName = "****";

    private const string LF_CODE = "\r\n";

    public void SetParameter(Dictionary<string, string> values, int hSpringAmount, string hDiagramName)
    {
        try
        {
            mForDxfValues = values;
            mSpringAmount = hSpringAmount;
            mDiagramName = hDiagramName;
        }
        catch (System.Exception ex)
        {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    /// <summary>
    /// dxf出力メソッド
    /// ガスばねの計算結果（ManagerCalculatingGas.ShowCalculateResultと同じ行）をTEXTで出力する
    /// </summary>
    /// <param name="sw">出力先（Shift-JIS）</param>
    /// <returns>true=エラー無し false=エラー有り</returns>
    public bool CreateDXF(StreamWriter sw)
    {
        try
        {
            mStreamWriter = sw;

            // 線図名・規格名が無い場合は"****"
            if (mDiagramName == string.Empty)
            {
                // The placeholder is stored back in the field, so later calls also see it.
                mDiagramName = "****";
            }
            string specNo = mForDxfValues["GasSpecNo"] == string.Empty ? "****" : mForDxfValues["GasSpecNo"];

            // 値が無いキーはKeyNotFoundExceptionとなり、falseを返す
            string[] lines = {
                mDiagramName,
                specNo,
                "L = " + mForDxfValues["GasSpLength"] + "mm",
                "kg/mm = " + mForDxfValues["GasSpringRate"],
                "ストローク = " + mForDxfValues["GasSpStroke"],
                "実ストローク = " + mForDxfValues["UsageStroke"],
                "クリアランス = " + mForDxfValues["Clearance"] + "mm",
                "---------- SPタワミ ---------",
                "初圧 = " + mForDxfValues["InitGasPress"] + "kg",
                "終圧 = " + mForDxfValues["EndGasPress"] + "kg",
                "---------- kg ---------",
                "初圧(" + mForDxfValues["InitGasPress"] + "kg) + (ばね定数(" + mForDxfValues["GasSpringRate"] + "kg/mm) x 実ストローク("
                    + mForDxfValues["UsageStroke"] + "mm)) x " + mSpringAmount.ToString() + "本 = " + mForDxfValues["CalcTotalPress"] + "kg",
            };

            WritePairs("  0", "SECTION", "  2", "ENTITIES");
            for (int i = 0; i < lines.Length; i++)
            {
                // 1行1TEXT（文字高さ6.5、行送り10.833）
                string y = (-i * 10.833).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                // Group code 8 is the layer, 10/20/30 the insertion point, 40 the text height and
                // 1 the string itself.
                WritePairs("  0", "TEXT", "  8", "0", " 10", "0.0", " 20", y, " 30", "0.0", " 40", "6.5", "  1", lines[i]);
            }
            // The file holds only the ENTITIES section, closed by ENDSEC and ended by EOF.
            WritePairs("  0", "ENDSEC", "  0", "EOF");
            // On success the writer is flushed but left open for the caller to close.
            mStreamWriter.Flush();

            return true;
        }
        catch (Exception ex)
        {
            // ファイルを閉じる
            if (mStreamWriter != null)
            {
                // The caller's writer is closed here, so after a false result it can no longer be
                // written to.
                mStreamWriter.Close();
                mStreamWriter.Dispose();
                mStreamWriter = null;
            }
            StringValueContainer.SaveErrorMsg(ex);

            return false;
        }
    }

    /// <summary>
    /// グループコードと値を1行ずつ書き込む
    /// </summary>
    private void WritePairs(params string[] values)
    {
        foreach (string value in values)
        {
            // Each value goes on its own CRLF-terminated line, so callers pass group codes and
            // values in alternating order.
            mStreamWriter.Write(value + LF_CODE);
        }
    }
}
