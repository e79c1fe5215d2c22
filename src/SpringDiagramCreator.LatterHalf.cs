/*
 * Writes the closing part of a DXF drawing for a spring diagram. It adds line and text entities
 * for a load callout, a "WORKING POINT" callout and a horizontal dimension whose label is a
 * thickness value. Dxf_Data11 decides whether those entities are written and which list routine
 * follows, and Dxf_Data12 then ends the section and the file. Every method that writes uses the
 * shared mStreamWriter field and emits each entity as pairs of group-code and value lines ending
 * in "  0", so the next entity type follows directly. On an exception a method closes and disposes
 * the writer, sets the field to null, hands the error to StringValueContainer.SaveErrorMsg and
 * returns false.
 */
using System;
using System.Windows.Forms;

using UnityEngine;

public partial class SpringDiagramCreator : MonoBehaviour
{
    #region DXF作成（後半部分）

    /// <summary>
    /// Appends the load callout, the working-point callout and the first extension line of a
    /// dimension, all at fixed coordinates; only the load text depends on state. Dxf_Data11 calls
    /// it only when the meshing or end-correction value is positive, and always calls Dxf_Data8
    /// right after, which completes the dimension started here.
    /// </summary>
    public bool Dxf_Data7()
    {
        // Any exception from a write or from the dictionary lookups below falls to the catch,
        // which closes the writer; entities already written before the failure are not taken back.
        try
        {
            // 図面作成
            // 水平線作成
            mStreamWriter.Write("LINE\r\n");
            // Handles are hexadecimal and must be unique across the whole drawing, so an entity
            // added here needs a value no other entity in the file uses.
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D4\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("269.3789511219029\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("253.5653392313551\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("277.3789511219029\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("245.5653392313551\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            // The trailing group code 0 ends this entity; the next Write supplies the entity type
            // that this 0 introduces.
            mStreamWriter.Write("  0\r\n");

            // 水平線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D5\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // Joins the slant: this horizontal runs at y 253.57 from x 258.24 to the slant's start
            // at 269.38.
            mStreamWriter.Write("258.23895112190343\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("253.5653392313551\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("269.3789511219029\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("253.5653392313551\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 水平線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D6\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // Starts at the slant's lower end (277.38, 245.57) and runs 103.05 units right at y
            // 245.57, under the load text inserted 2.68 units above it.
            mStreamWriter.Write("277.3789511219029\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("245.5653392313551\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("380.42882851662489\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("245.5653392313551\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 文字作成
            mStreamWriter.Write("TEXT\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D7\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     9\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("280.58833260290612\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("248.24562113133189\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 40\r\n");
            mStreamWriter.Write("6.5\r\n");
            mStreamWriter.Write("  1\r\n");

            // 文言表記
            mStreamWriter.Write(mForDxfValues["StartProc"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["StartProcKgf"] + "kg\r\n");

            // 文字変更処理
            mStreamWriter.Write("  0\r\n");


            // 水平線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D8\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // Rises from (257.38, 253.57) up and left to (237.42, 264.21), 10.65 units up over
            // 19.96 units across; D9 continues horizontally from its end.
            mStreamWriter.Write("257.37895112190279\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("253.5653392313551\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("237.42321212190191\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("264.21219123135489\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 水平線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("D9\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("237.42321212190191\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("264.21219123135489\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            // Runs 82.8 units left at y 264.21, under the WORKING POINT text inserted 2.34 units
            // above it at x 155.78.
            mStreamWriter.Write("154.6232121219027\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("264.21219123135489\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 文字作成
            mStreamWriter.Write("TEXT\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("DA\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     9\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("155.77841582458041\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("266.55703276639349\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 40\r\n");
            mStreamWriter.Write("6.5\r\n");
            mStreamWriter.Write("  1\r\n");

            // 文言表記
            mStreamWriter.Write("WORKING POINT\r\n");

            // 文字変更処理
            mStreamWriter.Write("  0\r\n");


            // 垂直線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            // First extension line of the dimension completed in Dxf_Data8: vertical at x 257.38
            // from y 254.42 to 282.99; E5 in Dxf_Data8 is the second, 12 units to the right.
            mStreamWriter.Write("E4\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("257.37895112190279\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("254.4224820813551\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("257.37895112190279\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("282.98629008135492\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 区切りチェック処理
            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }



    /// <summary>
    /// Completes the dimension begun in Dxf_Data7 with a second extension line, a dimension line,
    /// two open arrowheads and a centred label whose value depends on mIsCalcAll. The geometry is
    /// fixed, so lines and arrows stay put whatever value the label shows.
    /// </summary>
    public bool Dxf_Data8()
    {
        try
        {
            // 垂直線作成
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("E5\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // Second extension line at x 269.38 from y 264.49 to 282.99; with E4 it bounds a
            // 12-unit span.
            mStreamWriter.Write("269.3789511219029\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("264.49167808135451\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("269.3789511219029\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("282.98629008135492\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 垂直線作成(自由の高さ幅)
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("E6\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // Dimension line at y 282.13 from x 249.69 to 277.25, reaching about 7.7 units past
            // the left extension line and 7.9 past the right one to carry the outside arrows.
            mStreamWriter.Write("249.68982588871131\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("282.12914723135412\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("277.25233390390622\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("282.12914723135498\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 垂直線作成(最大試験荷重高さ幅)
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("E7\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // E7 and E8 share the tip (269.38, 282.13) on the right extension line and fan out
            // 5.91 units to the right, one 1.04 up and one 1.04 down, forming an arrow that points
            // left onto the line from outside.
            mStreamWriter.Write("269.37895112189921\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("282.12914723135498\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("275.28779812189799\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("283.17103623135512\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 垂直線作成(線径(+再処理))
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("E8\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("269.37895112189921\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("282.12914723135498\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("275.28779812189799\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("281.08725823135489\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 水平線作成(線径(+再処理))
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("E9\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            // E9 and EA mirror that pair on the left: tip at (257.38, 282.13), tails 5.91 units
            // left at x 251.47, so this arrow points right onto the left extension line.
            mStreamWriter.Write("257.37895112190472\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("282.12914723135498\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("251.47010412190591\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("283.17103623135512\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");


            // 水平線作成(線径(+再処理))
            mStreamWriter.Write("LINE\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("EA\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     3\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("257.37895112190472\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("282.12914723135498\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("251.47010412190591\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("281.08725823135489\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 文字作成
            mStreamWriter.Write("TEXT\r\n");
            mStreamWriter.Write("  5\r\n");
            mStreamWriter.Write("EB\r\n");
            mStreamWriter.Write("  8\r\n");
            mStreamWriter.Write("0\r\n");
            mStreamWriter.Write("  6\r\n");
            mStreamWriter.Write("CONTINUOUS\r\n");
            mStreamWriter.Write(" 62\r\n");
            mStreamWriter.Write("     9\r\n");
            mStreamWriter.Write(" 10\r\n");
            mStreamWriter.Write("251.15782267909071\r\n");
            mStreamWriter.Write(" 20\r\n");
            mStreamWriter.Write("283.20057579385491\r\n");
            mStreamWriter.Write(" 30\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write(" 40\r\n");
            mStreamWriter.Write("6.5\r\n");
            mStreamWriter.Write("  1\r\n");

            // When mIsCalcAll is set, Dxf_Data11 gets here only when mMeshingValue is positive, so
            // the label is the computed sum; otherwise it gets here only when mBtmdeadValue is
            // positive, and the stored BtmDead text is shown as is.
            if (mIsCalcAll)
            {
                // メッシング追加時の(クローズド&グラウンド時の)寸法処理)
                // 両端座巻(クローズド&グラウンド)
                // 板厚＋メッシングの表記を追加
                float CloseGrTotalValue = mThicknessValue + mMeshingValue;
                // For example, mThicknessValue 2.5 plus mMeshingValue 0.5 gives 3, written as
                // "3mm" by the float's default ToString formatting.
                mStreamWriter.Write(CloseGrTotalValue.ToString() + "mm\r\n");
            }
            else
            {
                // 個別で端部修正値を追加した場合
                mStreamWriter.Write(mForDxfValues["BtmDead"] + "mm\r\n");
            }

            // 文字変更処理
            mStreamWriter.Write(" 72\r\n");
            mStreamWriter.Write("     1\r\n");
            mStreamWriter.Write(" 11\r\n");
            mStreamWriter.Write("264.15782267909071\r\n");
            mStreamWriter.Write(" 21\r\n");
            mStreamWriter.Write("283.20057579385491\r\n");
            mStreamWriter.Write(" 31\r\n");
            mStreamWriter.Write("0.0\r\n");
            mStreamWriter.Write("  0\r\n");

            // 区切りチェック処理
            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

    /// <summary>
    /// Writes nothing to the stream and returns true, leaving the output as the previous step left
    /// it.
    /// </summary>
    public bool Dxf_Data9()
    {
        try
        {

            // 区切りチェック処理
            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter.Close();
            mStreamWriter.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

    /// <summary>
    /// Like Dxf_Data9, writes nothing and returns true.
    /// </summary>
    public bool Dxf_Data10()
    {
        try
        {

            // 区切りチェック処理
            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter.Close();
            mStreamWriter.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

    /// <summary>
    /// Chooses the tail of the drawing from flags: mIsCalcAll selects the meshing path or the
    /// end-correction path, and a positive mMeshingValue or mBtmdeadValue adds the Dxf_Data7 and
    /// Dxf_Data8 callouts ahead of list1_3gyou or list2_3gyou. Otherwise only list1_2gyou or
    /// list2_2gyou runs. Example: mIsCalcAll true with mMeshingValue 0.5 writes Data7, Data8, then
    /// list1_3gyou; with mMeshingValue 0 only list1_2gyou runs.
    /// </summary>
    public bool Dxf_Data11()
    {
        try
        {
            // メッシング、端部修正値の数値が確定した処理を順次実施する
            if (mIsCalcAll)
            {
                // 全ての計算を起動した場合

                // メッシング追加処理あり
                if (mMeshingValue > 0)
                {
                    // Data7 and Data8 are called only when meshing is positive; their return
                    // values are ignored, so if one fails and closes the writer, the next steps
                    // still run against a null writer and fail in their own catch.
                    Dxf_Data7();
                    Dxf_Data8();

                    // 1-3行目まで
                    list1_3gyou();
                }
                //メッシング追加処理なし
                else
                {
                    // メッシング追加がない場合
                    if (mForDxfValues["Meshing"] == string.Empty)
                    {
                        list1_2gyou();
                    }
                    // 1-2行目まで
                    else
                    {
                        list1_2gyou();
                    }
                }
            }
            else
            {
                // 単一の計算を起動した値の場合

                // 端部修正値追加する場合
                if (mBtmdeadValue > 0)
                {
                    Dxf_Data7();
                    Dxf_Data8();

                    // 2-3行目まで
                    list2_3gyou();
                }
                else
                {
                    // 端部修正値追加しない場合
                    if (mForDxfValues["BtmDead"] == "")
                    {
                        list2_2gyou();
                    }
                    else
                    {
                        list2_2gyou();
                    }
                }
            }


            // 区切りチェック処理
            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

    /// <summary>
    /// Ends the drawing: ENDSEC closes the section the entities were written into, then a 0 group
    /// introduces the EOF marker. The 0 in front of ENDSEC is the previous entity's trailing "  0",
    /// so this must run after the last entity, and nothing may be written after it. The writer is
    /// left open here.
    /// </summary>
    public bool Dxf_Data12()
    {
        try
        {
            // 図面作成
            mStreamWriter.Write("ENDSEC\r\n");
            mStreamWriter.Write("  0\r\n");
            mStreamWriter.Write("EOF\r\n");

            return true;
        }
        catch (Exception e)
        {
            // ファイルを閉じる
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            mStreamWriter = null;
            // エラーメッセージ
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }
    #endregion
}
