/*
 * Writes the body of a fixed DXF drawing to the shared mStreamWriter as pairs of lines, a group
 * code followed by its value. Every coordinate, height, color and handle is a literal. Only the
 * text strings come from SpecDetailContainer.specDetail, mDiagramName, mForDxfValues,
 * mSpringAmount and mInitialPressValue. Dxf_Data3 opens the ENTITIES section and writes two
 * labels, two parallel lines and a bottom line whose length depends on mInitialPressValue.
 * Dxf_Data4 continues with a top line, a right triangle, a circle, four labels and another
 * horizontal line. Each method ends by writing a "  0" entity code and Dxf_Data4 starts with an
 * entity type, so Dxf_Data3 must run first on the same open writer.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class SpringDiagramCreator : MonoBehaviour
{
    #region " public method "

    #region " public method Dxf_Data3() "

    /// <summary>
    /// 力回線の中身を出力
    /// </summary>
    /// <returns>出力の結果。</returns>
    public bool Dxf_Data3()
    {
        // Every write sits inside the try. Any failure, whether an I/O error or an exception while
        // building a label string, ends in the catch below, which tears down the writer and
        // returns false instead of letting the exception reach the caller.
        try
        {
            // The section name is written with no group code in front of it. For the result to be
            // valid DXF, the output before this call must end with the "  2" code line that a
            // section name follows.
            mStreamWriter.Write("ENTITIES" + LF_CODE);
            // Every entity follows the same layout: code 0 and its type, code 5 with a hexadecimal
            // handle, code 8 with layer "0", code 6 with the linetype and code 62 with a color
            // index. Each handle written by these two methods has to stay unique within the file.
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("B8" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            //TEXT（TEK）
            mStreamWriter.Write(" 10" + LF_CODE);
            // Codes 10/20/30 give the text's insertion point (X 223.71, Y 74.62, Z 0), and code 40
            // gives its height of 6.5 drawing units.
            mStreamWriter.Write("223.70978134687439" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("74.621305019205394" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            // Code 1 carries the text itself; the spec number is concatenated in its plain string
            // form with no prefix or unit.
            mStreamWriter.Write(SpecDetailContainer.specDetail.SpecNo + LF_CODE);

            // The second label holds the diagram name. It sits at Y 88.59, above the spec number
            // at Y 74.62, and uses a larger height of about 11.09.
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("B9" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            //TEXT（TEKと同様）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("213.59568626728191" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("88.588389528759706" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("11.09448390123198" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);

            // Only an exactly empty name is replaced, and the field itself is overwritten, so
            // later reads of mDiagramName also see "****". A null name fails this test, and
            // concatenating it with LF_CODE writes an empty text value.
            if (this.mDiagramName == string.Empty)
            { this.mDiagramName = "****"; }

            mStreamWriter.Write(this.mDiagramName + LF_CODE);

            // Code 50 is the rotation in degrees; 0.000000004 leaves the name effectively
            // horizontal.
            mStreamWriter.Write(" 50" + LF_CODE);
            mStreamWriter.Write("0.000000004273037" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("BA" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     8" + LF_CODE);

            //LINE（軸線の縦線）
            mStreamWriter.Write(" 10" + LF_CODE);
            // The start (170.57, 83.15) and end (358.14, 83.15) share the same Y, so this line
            // runs horizontally for about 187.57 units. The next entity repeats it 1.6 units
            // higher at Y 84.75, which gives a pair of parallel lines.
            mStreamWriter.Write("170.56907827845399" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("83.151454387823776" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("358.14323206055218" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("83.151454387823776" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("BB" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     8" + LF_CODE);

            //LINE（軸線の縦線）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("170.56907827845399" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("84.75145438782414" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("358.14323206055218" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("84.75145438782414" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            // This "  0" closes the previous entity and announces the next one, which is why both
            // branches below begin directly with the type name.
            mStreamWriter.Write("  0" + LF_CODE);

            // This is an exact float comparison: only a value of precisely 0 takes the first
            // branch, and any other value, however small, takes the else branch. Both branches use
            // handle BC, so exactly one line with that handle is emitted.
            if (this.mInitialPressValue == 0.0f)
            {
                mStreamWriter.Write("LINE" + LF_CODE);
                mStreamWriter.Write("  5" + LF_CODE);
                //ハンドル（先頭文字は大文字）
                mStreamWriter.Write("BC" + LF_CODE);
                mStreamWriter.Write("  8" + LF_CODE);
                mStreamWriter.Write("0" + LF_CODE);
                mStreamWriter.Write("  6" + LF_CODE);
                mStreamWriter.Write("CONTINUOUS" + LF_CODE);
                mStreamWriter.Write(" 62" + LF_CODE);
                mStreamWriter.Write("     3" + LF_CODE);

                //LINE（下端線）
                mStreamWriter.Write(" 10" + LF_CODE);
                // With an initial press of zero, the bottom line runs at Y 203.22 from X 198.24 to
                // 305.21, a length of about 106.97.
                mStreamWriter.Write("198.2389511219034" + LF_CODE);
                mStreamWriter.Write(" 20" + LF_CODE);
                mStreamWriter.Write("203.2193622313541" + LF_CODE);
                mStreamWriter.Write(" 30" + LF_CODE);
                mStreamWriter.Write("0.0" + LF_CODE);
                mStreamWriter.Write(" 11" + LF_CODE);
                mStreamWriter.Write("305.20523263257382" + LF_CODE);
                mStreamWriter.Write(" 21" + LF_CODE);
                mStreamWriter.Write("203.2193622313541" + LF_CODE);
                mStreamWriter.Write(" 31" + LF_CODE);
                mStreamWriter.Write("0.0" + LF_CODE);

                // The trailing code 0 leaves the writer expecting an entity type, and Dxf_Data4
                // supplies one as its first write.
                mStreamWriter.Write("  0" + LF_CODE);
            }
            else
            {
                mStreamWriter.Write("LINE" + LF_CODE);
                mStreamWriter.Write("  5" + LF_CODE);
                //ハンドル（先頭文字は大文字）
                mStreamWriter.Write("BC" + LF_CODE);
                mStreamWriter.Write("  8" + LF_CODE);
                mStreamWriter.Write("0" + LF_CODE);
                mStreamWriter.Write("  6" + LF_CODE);
                mStreamWriter.Write("CONTINUOUS" + LF_CODE);
                mStreamWriter.Write(" 62" + LF_CODE);
                mStreamWriter.Write("     3" + LF_CODE);

                //LINE（下端線）
                mStreamWriter.Write(" 10" + LF_CODE);
                // Otherwise the same line extends to X 380.43, making it about 182.19 long. That
                // matches the right end of the top line and of the lower horizontal line written
                // in Dxf_Data4.
                mStreamWriter.Write("198.2389511219034" + LF_CODE);
                mStreamWriter.Write(" 20" + LF_CODE);
                mStreamWriter.Write("203.21936223135421" + LF_CODE);
                mStreamWriter.Write(" 30" + LF_CODE);
                mStreamWriter.Write("0.0" + LF_CODE);
                mStreamWriter.Write(" 11" + LF_CODE);
                mStreamWriter.Write("380.42882851662489" + LF_CODE);
                mStreamWriter.Write(" 21" + LF_CODE);
                mStreamWriter.Write("203.21936223135421" + LF_CODE);
                mStreamWriter.Write(" 31" + LF_CODE);
                mStreamWriter.Write("0.0" + LF_CODE);

                mStreamWriter.Write("  0" + LF_CODE);
            }

            // Returning true leaves mStreamWriter open so the next method can keep adding entities
            // to the same section.
            return true;
        }
        catch (Exception er)
        {
            // The null-conditional calls matter because an earlier failure may already have set
            // the writer to null. In that case the first Write above throws, control lands here,
            // and the method returns false without touching a writer.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            // Once the field is cleared, every later call of these methods on this instance fails
            // the same way until a new writer is assigned. A failure here therefore stops the rest
            // of the drawing from being written.
            this.mStreamWriter = null;

            // The exception is passed to StringValueContainer.SaveErrorMsg rather than rethrown,
            // so callers learn of the failure only through the false result.
            StringValueContainer.SaveErrorMsg(er);

            return false;
        }
    }

    #endregion " public method Dxf_Data3() "

    #region " public method Dxf_Data4() "

    /// <summary>
    /// 力回線の中身を出力
    /// </summary>
    /// <returns>出力の結果。</returns>
    public bool Dxf_Data4()
    {
        // Same contract as Dxf_Data3: any exception closes and clears the writer, is logged, and
        // turns into a false result.
        try
        {
            // This method begins with the entity type and no code 0, relying on Dxf_Data3 having
            // just written "  0". Called first, it would put "LINE" where a section name or a
            // group code belongs.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("BD" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);

            //LINE（上端線）
            mStreamWriter.Write(" 10" + LF_CODE);
            // The top line runs at Y 263.63 from X 270.24 to 380.43. It is level with the
            // triangle's upper corner and about 60.42 above the bottom line at Y 203.22.
            mStreamWriter.Write("270.23895112190343" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("263.63453523135462" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("380.42882851662489" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("263.63453523135462" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("BE" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            //TEXT（TEKと同様）
            mStreamWriter.Write(" 10" + LF_CODE);
            // The stiffness label sits at (181.03, 192.84), just above the lower end of the
            // triangle's sloping side. Its text is "K=", the Kgfmm value and "/mm"; for example, a
            // Kgfmm value of "1.5" gives "K=1.5/mm".
            mStreamWriter.Write("181.03186535321311" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("192.84137200004429" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            mStreamWriter.Write("K=" + SpecDetailContainer.specDetail.Kgfmm + "/mm" + LF_CODE);

            mStreamWriter.Write(" 50" + LF_CODE);
            // The rotation of about 40 degrees follows the triangle's sloping side. That side
            // rises 263.63 - 183.08 = 80.55 over a run of 269.38 - 173.38 = 96, and atan(80.55 /
            // 96) is about 40 degrees, so the label lies along it.
            mStreamWriter.Write("39.999999999972559" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("BF" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     4" + LF_CODE);

            //LINE（SPの両端線）
            mStreamWriter.Write(" 10" + LF_CODE);
            // BF, C0 and C2 together form a closed right triangle with corners (269.38, 183.08),
            // (269.38, 263.63) and (173.38, 183.08). BF is the vertical side, C0 the sloping side
            // back to the lower left corner, and C2 the base; all three use color index 4.
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("183.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("263.63453523135462" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C0" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     4" + LF_CODE);

            //LINE（SPの両端線）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("263.63453523135462" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("183.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            // A CIRCLE takes its center from codes 10/20/30 and its radius from code 40, so this
            // one is drawn with radius 15 around (187.07, 99.75). Its handle 2F lies outside the
            // B8 to C6 run used by the other entities but must still be unique in the file.
            mStreamWriter.Write("CIRCLE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("2F" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     8" + LF_CODE);
            //中心点（XTOPEND・YNKYOKU0）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("187.07249667432461" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("99.75145438782414" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("15.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C2" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     4" + LF_CODE);

            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("183.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("183.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C3" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            mStreamWriter.Write(" 10" + LF_CODE);
            // The upper load label sits at (280.65, 265.65), just above the top line at Y 263.63.
            mStreamWriter.Write("280.64660040344" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("265.65259279393092" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            // The text has the form "<SpBtmEndPress>kgX<mSpringAmount>=<SpBtmEndKgf>kg"; with
            // values "10", 2 and "20" it reads "10kgX2=20kg". The total is taken from
            // mForDxfValues as stored, not computed here.
            mStreamWriter.Write(this.mForDxfValues["SpBtmEndPress"] + "kgX" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpBtmEndKgf"] + "kg" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C4" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            mStreamWriter.Write(" 10" + LF_CODE);
            // The lower load label sits at (281.53, 205.90), just above the bottom line at Y
            // 203.22.
            mStreamWriter.Write("281.53382116994811" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("205.89964413116641" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);

            // This uses the same exact-zero test as the bottom line in Dxf_Data3, so the label
            // agrees with the line length chosen there. Zero gives the fixed text "0 kg"; any
            // other value gives the SpInitPress formula in the same form as the upper label.
            if (this.mInitialPressValue == 0.0f)
                mStreamWriter.Write("0 kg" + LF_CODE);
            else
                mStreamWriter.Write(this.mForDxfValues["SpInitPress"] + "kgX" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpInitPressKgf"] + "kg" + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C5" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);

            mStreamWriter.Write(" 10" + LF_CODE);
            // The free-length label at (264.45, 128.66) sits just above the horizontal line C6,
            // which is drawn next at Y 127.08.
            mStreamWriter.Write("264.45410165047991" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("128.65533760024559" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            // The SpringLength value is appended after "FREE LENGTH " with no unit.
            mStreamWriter.Write("FREE LENGTH " + SpecDetailContainer.specDetail.SpringLength + LF_CODE);

            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            //ハンドル（先頭文字は大文字）
            mStreamWriter.Write("C6" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);

            //LINE（軸線の横線）
            mStreamWriter.Write(" 10" + LF_CODE);
            // C6 runs at Y 127.08 from X 173.38, the triangle's left corner, to X 380.43, the
            // right end shared with the top line.
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("127.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("380.42882851662489" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("127.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);

            // This final code 0 leaves the section open for whatever entity or end-of-section
            // marker is written after this method returns.
            mStreamWriter.Write("  0" + LF_CODE);

            return true;
        }
        catch (Exception er)
        {
            // Teardown matches Dxf_Data3: the shared writer is closed, disposed and cleared, then
            // the error is logged and false is returned. Whatever was already written to the
            // output stays there.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            this.mStreamWriter = null;

            StringValueContainer.SaveErrorMsg(er);

            return false;
        }
    }

    #endregion " public method Dxf_Data4() "

    #endregion " public method "
}
