/*
 * Writes fifteen DXF TEXT entities for the second specification sheet into the shared
 * mStreamWriter, then lets the caller flush and close that writer through SaveDxf. The entities
 * are stacked in one left-aligned column at a fixed x position. Their values come from
 * SpecDetailContainer.specDetail, the mForDxfValues lookup, mInitialPressValue and mSpringAmount.
 * They show the length, the kg/mm and N/mm figures, the compressed length, the initial and final
 * press in mm, kg and N, and the stroke with its usage count. Both methods rely on the same
 * writer. If list2_2gyou fails, it closes the writer and sets it to null, so a later SaveDxf call
 * reports the failure by returning false.
 */
using System;
using System.Windows.Forms;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class SpringDiagramCreator : MonoBehaviour
{
	private string mDiagramName = "****";

	//二枚目の設計仕様書
	private void list2_2gyou()
	{
		// Any exception in this block stops the output partway through an entity and is not
		// rethrown. Callers only learn of it through the nulled writer when SaveDxf runs.
		try
		{
			//６行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			// Every entity below has the same layout of DXF group-code and value pairs. The codes
			// are 5 for the handle, 8 for the layer, 62 for the color index, 10, 20 and 30 for the
			// insertion point, 40 for the text height and 1 for the text string. Each code line
			// comes before its value line.
			mStreamWriter.Write("  5" + LF_CODE);
			// Handles are hexadecimal and must be unique in the drawing. The fifteen entities use
			// 166 through 174 in sequence, so any entity added here needs a handle that no other
			// part of the drawing uses.
			mStreamWriter.Write("166" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			// The color index value is right-padded to six characters, while the group codes are
			// padded to three. Only the line breaks separate codes from values, so the padding
			// does not change the parsed numbers.
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			// Every entity shares this x coordinate, which keeps the whole column aligned at its
			// left edge.
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの1行目
			mStreamWriter.Write("39.037395131163237" + LF_CODE);
			// The z coordinate is always 0.0, so the text lies flat in the drawing plane.
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			// The text height is 6.5 for every row. The y spacing below is a multiple of about
			// 10.83, which leaves room between rows of this height.
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// The first row prints the spring length with no label. Its form depends on the
			// numeric type's ToString.
			mStreamWriter.Write(SpecDetailContainer.specDetail.SpringLength.ToString() + LF_CODE);

			// This group code 0 ends the entity and opens the next one. The next write must
			// therefore be an entity or section name, which here is the following TEXT.
			mStreamWriter.Write("  0" + LF_CODE);
			//7行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("167" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			// Each row's y value steps down from the one before, by about 10.833 for adjacent
			// rows. For example, 39.037 minus 28.204 is 10.833.
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの2行目
			mStreamWriter.Write("28.204061797829901" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			mStreamWriter.Write("L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + LF_CODE);
			mStreamWriter.Write("  0" + LF_CODE);
			//8行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("168" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの3行目
			mStreamWriter.Write("17.370728464496569" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// The kg/mm and N/mm values on the next rows come from specDetail. The compressed
			// length and the later rows come from mForDxfValues instead.
			mStreamWriter.Write("kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//9行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("169" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの4行目
			mStreamWriter.Write("6.5373951311632359" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			mStreamWriter.Write("N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//10行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16A" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			// The next row has y equal to -4.296. The row after it jumps by about 21.667, which is
			// twice the usual step, leaving a blank line before the deflection heading. The same
			// double gap comes before the kg heading, the N heading and the ST line.
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの5行目
			mStreamWriter.Write("-4.2959382021700909" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			mStreamWriter.Write("圧縮長 = " + mForDxfValues["CompLength"] + "mm" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//11行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16B" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの6行目
			mStreamWriter.Write("-25.96260486883676" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// This is a heading row with no values. The next three rows list the compressed
			// length, initial press and final press in mm.
			mStreamWriter.Write("---------- SPタワミ ---------" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//12行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16C" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの7行目
			mStreamWriter.Write("-36.795938202170092" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);

			//初圧が0の場合は0と返す
			if (mInitialPressValue == 0)
			{
				// When mInitialPressValue is exactly 0, the literal 0mm is written and the
				// InitPress entry is never read. The same check chooses 0kg and 0N in the kg and N
				// sections.
				mStreamWriter.Write("初圧 = " + "0mm" + LF_CODE);
			}
			else
			{
				// Here InitPress is written as it is stored, with mm appended. Any formatting or
				// rounding must already be in the stored value.
				mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm" + LF_CODE);
			}

			mStreamWriter.Write("  0" + LF_CODE);
			//13行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16D" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの8行目
			mStreamWriter.Write("-47.62927153550342" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// The final press row reads the syuuatu entry with no zero check, so it is printed
			// even when the initial press is zero.
			mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//14行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16E" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの9行目
			mStreamWriter.Write("-69.295938202170063" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// This is the heading for the load rows in kg. Each of those rows shows the
			// deflection, the load for a single item, the multiplier mSpringAmount and the total.
			mStreamWriter.Write("------------ kg ------------" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//15行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("16F" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの10行目
			mStreamWriter.Write("-80.129271535503406" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);

			//初圧が0の場合は0と返す
			if (mInitialPressValue == 0)
			{
				mStreamWriter.Write("初圧 = " + "0kg" + LF_CODE);
			}
			else
			{
				// The output has the form "初圧 = {InitPress}mm -->
				// {SpInitPress}X{mSpringAmount}={SpInitPressKgf}kg". For example, values of 5, 2,
				// 4 and 8 give 初圧 = 5mm --> 2X4=8kg.
				mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm --> " + mForDxfValues["SpInitPress"] + "X" + mSpringAmount + "=" + mForDxfValues["SpInitPressKgf"] + "kg" + LF_CODE);
			}

			mStreamWriter.Write("  0" + LF_CODE);
			//16行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("170" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの11行目
			mStreamWriter.Write("-90.962604868836735" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// This row follows the same pattern for the final press, using SpBtmEndPress as the
			// single-item load and SpBtmEndKgf as the total.
			mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm" + " --> " + mForDxfValues["SpBtmEndPress"] + "kgX" + mSpringAmount + "=" + mForDxfValues["SpBtmEndKgf"] + "kg" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//17行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("171" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの12行目
			mStreamWriter.Write("-112.62927153550341" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// This is the heading for the same two load rows given in newtons.
			mStreamWriter.Write("------------- N -----------" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//18行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("172" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの13行目
			mStreamWriter.Write("-123.46260486883671" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);

			//初圧が0の場合は0と返す
			if (mInitialPressValue == 0)
			{
				mStreamWriter.Write("初圧 = " + "0N" + LF_CODE);
			}
			else
			{
				// This uses the same mm deflection as the kg row, with aturyoku_N_1p as the
				// single-item newton value and SpInitPressN as the total.
				mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm --> " + mForDxfValues["aturyoku_N_1p"] + "NX" + mSpringAmount + "=" + mForDxfValues["SpInitPressN"] + "N" + LF_CODE);
			}

			mStreamWriter.Write("  0" + LF_CODE);
			//19行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("173" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの14行目
			mStreamWriter.Write("-134.29593820217011" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// The final press in newtons uses aturyoku_N2_1p for one item and SpBtmEndN for the
			// total.
			mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm" + " --> " + mForDxfValues["aturyoku_N2_1p"] + "NX" + mSpringAmount + "=" + mForDxfValues["SpBtmEndN"] + "N" + LF_CODE);

			mStreamWriter.Write("  0" + LF_CODE);
			//20行目[ TEXT ]
			mStreamWriter.Write("TEXT" + LF_CODE);
			mStreamWriter.Write("  5" + LF_CODE);
			mStreamWriter.Write("174" + LF_CODE);
			mStreamWriter.Write("  8" + LF_CODE);
			mStreamWriter.Write("0" + LF_CODE);
			mStreamWriter.Write(" 62" + LF_CODE);
			mStreamWriter.Write("     9" + LF_CODE);
			mStreamWriter.Write(" 10" + LF_CODE);
			mStreamWriter.Write("183.15659977365229" + LF_CODE);
			mStreamWriter.Write(" 20" + LF_CODE);
			//メインの15行目
			mStreamWriter.Write("-155.96260486883671" + LF_CODE);
			mStreamWriter.Write(" 30" + LF_CODE);
			mStreamWriter.Write("0.0" + LF_CODE);
			mStreamWriter.Write(" 40" + LF_CODE);
			mStreamWriter.Write("6.5" + LF_CODE);
			mStreamWriter.Write("  1" + LF_CODE);
			// The last row shows the Stroke entry and springUsageCount, followed by the unit text
			// 万回.
			mStreamWriter.Write("ST = " + mForDxfValues["Stroke"] + "  ( 使用回数 " + mForDxfValues["springUsageCount"] + "万回 )" + LF_CODE);

			// This trailing group code 0 means the next write must begin another entity or close
			// the section.
			mStreamWriter.Write("  0" + LF_CODE);
		}
		catch (Exception exception)
		{
			// The writer is closed, disposed and set to null, so SaveDxf can see the failure. The
			// ?. operators keep this cleanup from throwing when the writer is already null.
			mStreamWriter?.Close();
			mStreamWriter?.Dispose();
			mStreamWriter = null;

			// The exception is passed to StringValueContainer.SaveErrorMsg and then swallowed, and
			// the method returns normally.
			StringValueContainer.SaveErrorMsg(exception);
		}
	}

	//trueの場合はDxf作成成功、falseの場合は作成失敗
	public bool SaveDxf()
	{
		// SaveDxf returns true only if the writer could be flushed and closed. It is meant to run
		// after every section of the drawing has been written to mStreamWriter.
		try
		{
			// Flush pushes any buffered text to the file before Close runs. If list2_2gyou or any
			// other step set the writer to null, this line throws NullReferenceException and the
			// catch below returns false.
			mStreamWriter.Flush();
			mStreamWriter.Close();
			// On success the closed writer stays assigned to mStreamWriter, so further writes to
			// it would fail until a new writer is assigned.
			return true;
		}
		catch (Exception exception)
		{
			// The ?. operators allow for the writer already being null, which is the usual reason
			// for reaching this catch.
			mStreamWriter?.Close();
			mStreamWriter?.Dispose();
			mStreamWriter = null;

			StringValueContainer.SaveErrorMsg(exception);
			// False tells the caller that the DXF file may be missing or incomplete, and the error
			// has already been passed to SaveErrorMsg.
			return false;
		}
	}
}
