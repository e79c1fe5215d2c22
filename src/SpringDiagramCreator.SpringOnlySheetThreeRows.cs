/*
 * Writes eighteen DXF TEXT entities into the open stream mStreamWriter, forming one column of
 * labelled values at a fixed X. The rows are the spec number, the length, the kg/mm and N/mm
 * values and the compressed length, then three sections (mm, kg and N) that each list the initial,
 * start and final figures, and last a stroke and usage-count line. Every entity repeats the same
 * group-code layout and differs only in its handle, its Y position and its value string. The
 * values come already prepared from SpecDetailContainer.specDetail and mForDxfValues; nothing is
 * calculated here, only concatenated. Any exception closes and drops the writer and records the
 * error instead of propagating it.
 */
using System;
using UnityEngine;

public partial class SpringDiagramCreator : MonoBehaviour
{
    /// <summary>
    /// The first line written is the entity name TEXT with no group code before it, so the caller
    /// must already have written a "  0" line. On success the method also ends on a "  0" line,
    /// leaving the stream in that same state. It takes no parameters and reads shared fields only:
    /// mStreamWriter, mForDxfValues, mInitialPressValue and mSpringAmount.
    /// </summary>
    void list2_3gyou()
    {
        // One try block covers all eighteen entities, so a failure partway leaves the entities
        // written before it in the stream and skips the rest.
        try
        {
            // テキスト（寸法名_情報名がTEXTとなる物）
            mStreamWriter.Write("TEXT" + LF_CODE);
            // テキストハンドル
            mStreamWriter.Write("  5" + LF_CODE);
            // Handles are hexadecimal and run 177 to 188 through this method. They must stay
            // unique across the whole drawing, so any row that is added needs a handle that no
            // other entity in the file uses.
            mStreamWriter.Write("177" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            // Every entity here goes on layer 0.
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            // Color index 9 is written for every row, right-padded to the fixed width used
            // throughout this method.
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            // X is identical for all rows. With no alignment group codes (72/73), DXF places TEXT
            // by its left baseline, so the rows line up as a left-aligned column at this X.
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // Rows step down by 10.8333 (65/6) drawing units. For example, 37.8702 − 10.8333 =
            // 27.0369 for the next row.
            mStreamWriter.Write("37.87020459226062" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            // Z is 0 for every row, so the whole column lies in the XY plane.
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            // A text height of 6.5 against the 10.8333 row pitch leaves about 4.33 units of space
            // between rows. Raising the height above the pitch would make rows overlap.
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The first row shows the spec number with no label. Concatenating a null reference
            // with a string yields just the other string, so a null SpecNo gives an empty row
            // rather than an exception.
            mStreamWriter.Write(SpecDetailContainer.specDetail.SpecNo + LF_CODE);
            // Group code 0 ends this entity's data and introduces the next entity name. That is
            // why every block finishes with it and the next block starts straight with TEXT.
            mStreamWriter.Write("  0" + LF_CODE);


            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            // The next handle in the sequence; each block increments the previous one by one in
            // hex.
            mStreamWriter.Write("178" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // This is one row pitch below the first row: 37.8702 − 10.8333 = 27.0369.
            mStreamWriter.Write("27.036871258927292" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The length is printed with whatever ToString produces and no unit suffix.
            mStreamWriter.Write("L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("179" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("16.203537925593949" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The kg/mm row prefixes the unit label to the value instead of appending it.
            mStreamWriter.Write("kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            // Because handles are hex, the entry after 179 is 17A, not 180.
            mStreamWriter.Write("17A" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("5.3702045922606203" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This is the last of the four rows that come straight from
            // SpecDetailContainer.specDetail; the rows after it draw on mForDxfValues.
            mStreamWriter.Write("N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("17B" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // The pitch stays the same when crossing zero: 5.3702 − 10.8333 = −5.4631.
            mStreamWriter.Write("-5.4631287410727083" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This value line ends with a literal carriage return and line feed instead of
            // LF_CODE, so a change to LF_CODE does not reach it. The same holds for every other
            // row built from mForDxfValues.
            mStreamWriter.Write("圧縮長 = " + mForDxfValues["CompLength"] + "mm\r\n");
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("17C" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // This step is a double pitch: −5.4631 − 21.6667 = −27.1298. That leaves one empty row
            // above the section header, and the same double gap precedes each later header and the
            // ST row.
            mStreamWriter.Write("-27.12979540773938" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This is the header of the section that gives each stage in mm, namely the initial,
            // start and final positions.
            mStreamWriter.Write("---------- SPタワミ ---------" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("17D" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-37.963128741072701" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // When mInitialPressValue is exactly 0, a fixed zero text is written and
            // mForDxfValues["InitPress"] is not read. The key therefore only has to exist when the
            // initial value is non-zero.
            if (mInitialPressValue == 0)
            {
                mStreamWriter.Write("初圧 = 0mm" + LF_CODE);
            }
            else
            {
                // Any non-zero initial value, including a negative one, takes this branch and
                // shows the stored string as is.
                mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm\r\n");
            }
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("17E" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-48.796462074406037" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This row has no zero check, so mForDxfValues["kakou"] is read on every call.
            mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm\r\n");
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("17F" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-59.629795407739358" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The final row of the mm section reads "syuuatu" unconditionally, like the start row
            // above it.
            mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm\r\n");
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            // The sequence carries over in hex from 17F to 180.
            mStreamWriter.Write("180" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // Another double pitch marks the next section: −59.6298 − 21.6667 = −81.2965.
            mStreamWriter.Write("-81.296462074406023" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This is the header of the section that converts each mm value to kg, per spring and
            // in total.
            mStreamWriter.Write("------------ kg ------------" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("181" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-92.129795407739337" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // Each section repeats the same mInitialPressValue test, so the mm, kg and N initial
            // rows all show zero together or all show stored values together.
            if (mInitialPressValue == 0)
            {
                mStreamWriter.Write("初圧 = 0kg" + LF_CODE);
            }
            else
            {
                // The row has the form "InitPress mm --> per-spring X count = total". For example,
                // InitPress "5", SpInitPress "2.0", mSpringAmount 4 and SpInitPressKgf "8.0" give
                // "初圧 = 5mm --> 2.0X4=8.0kg". The total is taken from the dictionary, not
                // computed, so it has to be consistent with the other two figures before this
                // call.
                mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm --> " +
                    mForDxfValues["SpInitPress"] + "X" + mSpringAmount.ToString() + "=" + mForDxfValues["SpInitPressKgf"] + "kg\r\n");
            }
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("182" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-102.96312874107259" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The start row in kg reuses "kakou" for the mm figure and pairs it with StartProc and
            // StartProcKgf. All three keys are read on every call.
            mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm --> " +
                mForDxfValues["StartProc"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["StartProcKgf"] + "kg\r\n");
            mStreamWriter.Write("  0" + LF_CODE);


            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("183" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-113.79646207440599" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The final row in kg pairs "syuuatu" with SpBtmEndPress and SpBtmEndKgf, following
            // the same per-spring X count = total pattern.
            mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm --> " +
                mForDxfValues["SpBtmEndPress"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpBtmEndKgf"] + "kg\r\n");
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("184" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // A double pitch precedes the N header: −113.7965 − 21.6667 = −135.4631.
            mStreamWriter.Write("-135.46312874107269" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // This is the header of the section that repeats the three stages in newtons.
            mStreamWriter.Write("------------- N -----------" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("185" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-146.29646207440601" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The zero test matches the mm and kg sections. When it passes, none of the N keys for
            // the initial row are read.
            if (mInitialPressValue == 0)
            {
                mStreamWriter.Write("初圧 = 0N" + LF_CODE);
            }
            else
            {
                // The N version of the initial row takes its per-spring figure from
                // "aturyoku_N_1p" and its total from "SpInitPressN".
                mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm --> " +
                    mForDxfValues["aturyoku_N_1p"] + "NX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpInitPressN"] + "N\r\n");
            }
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("186" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-157.12979540773941" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The start row in N uses "kaisiatsuN" per spring and "StartProcN" for the total.
            mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm --> " +
                mForDxfValues["kaisiatsuN"] + "NX" + mSpringAmount.ToString() + "=" + mForDxfValues["StartProcN"] + "N\r\n");
            mStreamWriter.Write("  0" + LF_CODE);

            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("187" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("-167.96312874107269" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The final row in N uses "aturyoku_N2_1p" per spring and "SpBtmEndN" for the total.
            mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm --> " +
                mForDxfValues["aturyoku_N2_1p"] + "N" + "X" + mSpringAmount.ToString() + "=" + mForDxfValues["SpBtmEndN"] + "N\r\n");
            mStreamWriter.Write("  0" + LF_CODE);


            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("188" + LF_CODE);
            // レイヤー
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            // 色コード
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            // 開始位置（X）
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("184.95873097919579" + LF_CODE);
            // 開始位置（Y）
            mStreamWriter.Write(" 20" + LF_CODE);
            // The last double pitch sets the stroke row apart: −167.9631 − 21.6667 = −189.6298.
            // Altogether the column spans 22 row positions, 18 with text and 4 left empty.
            mStreamWriter.Write("-189.62979540773941" + LF_CODE);
            // 開始位置（Z）
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // 文字サイズ
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // 値
            mStreamWriter.Write("  1" + LF_CODE);
            // The stroke and the usage count are inserted as stored strings, with the count
            // followed by a fixed suffix.
            mStreamWriter.Write("ST = " + mForDxfValues["Stroke"] +
                "  ( 使用回数 " + mForDxfValues["springUsageCount"] + "万回 )\r\n");
            // This closing group code 0 means whatever the caller writes next must begin with an
            // entity or section name, not with another "  0" line.
            mStreamWriter.Write("  0" + LF_CODE);
        }
        catch (System.Exception e)
        {
            // The null-conditional calls keep the catch block from throwing again when the failure
            // came from mStreamWriter itself being null.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            // After a failure the field is null, so any later code that writes through
            // mStreamWriter without checking will fail.
            mStreamWriter = null;
            // The exception is recorded and not rethrown, so the method returns normally and a
            // caller can only detect the failure through the null writer.
            StringValueContainer.SaveErrorMsg(e);
        }
    }
}
