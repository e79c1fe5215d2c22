/*
 * Writes a spring drawing as a text DXF stream. SetParameter stores the input dictionary, flags,
 * spring count and drawing name. CreateDXF later parses four numbers from that dictionary and runs
 * a fixed chain of writer methods. Each writer appends pairs of lines, a DXF group code and then
 * its value, every line ending in CR LF, to the StreamWriter that CreateDXF keeps in a field.
 * Dxf_Data1 opens the TABLES section with viewport, line type and layer tables. Dxf_Data2 adds the
 * style, view, UCS, application and dimension style tables, closes the section and starts the next
 * one.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;

public partial class SpringDiagramCreator : MonoBehaviour
{
	/// <summary>
	/// Set by CreateDXF before any writer runs, and every Dxf_Data method writes to it. A failing
	/// writer closes it and sets it to null, which the later steps then run into.
	/// </summary>
	StreamWriter mStreamWriter;

	/// <summary>
	/// Keyed input strings. CreateDXF reads the keys InitPress, Thickness, Meshing and BtmDead; if
	/// any of them is absent, the indexer throws and CreateDXF logs the error and returns false.
	/// </summary>
	Dictionary<string, string> mForDxfValues;
	bool mIsCalcAll;
	int mSpringAmount;
	/// <summary>
	/// These four values are refilled from the dictionary on every CreateDXF call, and an empty
	/// input string gives 0.
	/// </summary>
	float mInitialPressValue;//初期加圧力
	float mThicknessValue;//板厚
	float mMeshingValue;//すきま
	float mBtmdeadValue;//ズレ


	/// <summary>
	/// Written on its own after a group code, it gives that code an empty value line, as in the
	/// dimension style's codes 3 to 7.
	/// </summary>
	const string LF_CODE = "\r\n";

	/// <summary>
	/// データセット
	/// </summary>
	/// <param name="values">DXF出力用の値</param>
	/// <param name="hCalcAll">全計算フラグ</param>
	/// <param name="hSpringAmount">スプリング数</param>
	/// <param name="hDiagramName">図面名</param>
	public void SetParameter(Dictionary<string, string> values,bool hCalcAll,int hSpringAmount ,string hDiagramName)
	{
		try
		{
			// The dictionary is held by reference and not copied, so changes the caller makes
			// before CreateDXF are what gets parsed.
			mForDxfValues = values;
			mSpringAmount = hSpringAmount;
			mIsCalcAll = hCalcAll;
			mDiagramName = hDiagramName;
		}
		catch (Exception e)
		{
			StringValueContainer.SaveErrorMsg(e);
		}
	}

	/// <summary>
	/// dxf出力メソッド
	/// </summary>
	/// <param name="sw">スライド設定に応じて出力場所変更する</param>
	/// <returns>true=エラー無し false=エラー有り</returns>
	public bool CreateDXF(StreamWriter sw)
	{
		try
		{
			// The caller owns the writer unless a step fails, in which case that step closes and
			// disposes it.
			mStreamWriter = sw;

			// Each value follows the same rule. Empty text becomes 0; other text goes to
			// float.Parse with the current culture. Non-numeric text or a null value throws, the
			// outer catch logs it, and false is returned before any DXF is written. For example,
			// "" gives 0f and "2.5" gives 2.5f where the culture uses a dot as its decimal mark.
			if (mForDxfValues["InitPress"] != string.Empty)
			{
				mInitialPressValue = float.Parse(mForDxfValues["InitPress"]);
			}
			else
			{
				mInitialPressValue = 0f;
			}
			

			if (mForDxfValues["Thickness"] != string.Empty)
			{
				mThicknessValue = float.Parse(mForDxfValues["Thickness"]);
			}
			else
			{
				mThicknessValue = 0f;
			}
			

			if (mForDxfValues["Meshing"] != string.Empty)
			{
				mMeshingValue = float.Parse(mForDxfValues["Meshing"]);
			}
			else
			{
				mMeshingValue = 0f;
			}

			if (mForDxfValues["BtmDead"] != string.Empty)
			{
				mBtmdeadValue = float.Parse(mForDxfValues["BtmDead"]);
			}
			else
			{
				mBtmdeadValue = 0f;
			}


			// The order is fixed because each method continues the group-code stream where the one
			// before it stopped. If a step fails, the writer is set to null. The later steps then
			// fail on it and return false, and so does SaveDxf, whose result is returned.
			Dxf_Data1();
			Dxf_Data2();
			Dxf_Data3();
			Dxf_Data4();
			Dxf_Data5();
			Dxf_Data6();
			Dxf_Data11();
			Dxf_Data12();

			// The bools returned by the steps above are not checked here, so the overall result
			// comes from SaveDxf alone.
			return SaveDxf();
		}
		catch (Exception e)
		{
			// Reached for a bad or missing input value, or for any exception that a step lets
			// escape.
			StringValueContainer.SaveErrorMsg(e);

			return false;
		}
	}

	/// <summary>
	/// ヘッダ部分出力
	/// </summary>
	public bool Dxf_Data1()
	{
		try
		{
			// Starts the TABLES section. Every write is one line, so each group code must stay
			// directly before its value or a reader will misread all the lines that follow.
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("SECTION\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("TABLES\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("VPORT\r\n");
			// The 70 written after each table name is that table's entry count field.
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     5\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("VPORT\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("*ACTIVE\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 10\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 20\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 11\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write(" 21\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write(" 12\r\n");
			// The viewport numbers are fixed constants and do not depend on the parsed input
			// values.
			mStreamWriter.Write("275.50177957312678\r\n");
			mStreamWriter.Write(" 22\r\n");
			mStreamWriter.Write("173.39228846345981\r\n");
			mStreamWriter.Write(" 13\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 23\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 14\r\n");
			mStreamWriter.Write("10.0\r\n");
			mStreamWriter.Write(" 24\r\n");
			mStreamWriter.Write("10.0\r\n");
			mStreamWriter.Write(" 15\r\n");
			mStreamWriter.Write("10.0\r\n");
			mStreamWriter.Write(" 25\r\n");
			mStreamWriter.Write("10.0\r\n");
			mStreamWriter.Write(" 16\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 26\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 36\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write(" 17\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 27\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 37\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 40\r\n");
			mStreamWriter.Write("199.0701528936882\r\n");
			mStreamWriter.Write(" 41\r\n");
			mStreamWriter.Write("1.6262755102040809\r\n");
			mStreamWriter.Write(" 42\r\n");
			mStreamWriter.Write("50.0\r\n");
			mStreamWriter.Write(" 43\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 44\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 50\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 51\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 71\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 72\r\n");
			mStreamWriter.Write("   100\r\n");
			mStreamWriter.Write(" 73\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write(" 74\r\n");
			mStreamWriter.Write("     3\r\n");
			mStreamWriter.Write(" 75\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 76\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 77\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 78\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  0\r\n");
			// ENDTAB closes only this table. The TABLES section stays open, so the next TABLE can
			// begin at once, and it remains open until Dxf_Data2 writes ENDSEC.
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("LTYPE\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("LTYPE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("CONTINUOUS\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  3\r\n");
			mStreamWriter.Write("Solid line\r\n");
			mStreamWriter.Write(" 72\r\n");
			mStreamWriter.Write("    65\r\n");
			mStreamWriter.Write(" 73\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 40\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("LAYER\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("  0\r\n");
			// Defines layer 0 with color 7, using the CONTINUOUS line type defined in the table
			// just above.
			mStreamWriter.Write("LAYER\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("0\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 62\r\n");
			mStreamWriter.Write("     7\r\n");
			mStreamWriter.Write("  6\r\n");
			mStreamWriter.Write("CONTINUOUS\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			// Returns true only when every write succeeded.
			return true;
		}
		catch (Exception e)
		{
			// Closing and nulling the shared writer stops the rest of the chain from adding to a
			// half-built file. The error is then logged and false is returned.
			mStreamWriter.Close();
			mStreamWriter.Dispose();

			mStreamWriter = null;

			StringValueContainer.SaveErrorMsg(e);

			return false;
		}
	}

	/// <summary>
	/// ヘッダ部分出力
	/// </summary>
	public bool Dxf_Data2()
	{
		try
		{
			// Continues inside the TABLES section that Dxf_Data1 opened, so Dxf_Data1 must run
			// first.
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("STYLE\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("STYLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("STANDARD\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 40\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 41\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write(" 50\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 71\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 42\r\n");
			mStreamWriter.Write("6.5\r\n");
			mStreamWriter.Write("  3\r\n");
			// The STANDARD text style refers to txt.shx and bigfont.shx by name only, and no font
			// data is written into the file.
			mStreamWriter.Write("txt.shx\r\n");
			mStreamWriter.Write("  4\r\n");
			mStreamWriter.Write("bigfont.shx\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("VIEW\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("UCS\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("APPID\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("APPID\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("ACAD\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("TABLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("DIMSTYLE\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("DIMSTYLE\r\n");
			mStreamWriter.Write("  2\r\n");
			mStreamWriter.Write("ISO-25\r\n");
			mStreamWriter.Write(" 70\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  3\r\n");
			// Group codes 3 to 7 of the ISO-25 dimension style each get an empty value line from
			// LF_CODE.
			mStreamWriter.Write(LF_CODE);
			mStreamWriter.Write("  4\r\n");
			mStreamWriter.Write(LF_CODE);
			mStreamWriter.Write("  5\r\n");
			mStreamWriter.Write(LF_CODE);
			mStreamWriter.Write("  6\r\n");
			mStreamWriter.Write(LF_CODE);
			mStreamWriter.Write("  7\r\n");
			mStreamWriter.Write(LF_CODE);
			// Like the viewport, the dimension style's numeric settings are fixed constants and do
			// not depend on the parsed input values.
			mStreamWriter.Write(" 40\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write(" 41\r\n");
			mStreamWriter.Write("2.5\r\n");
			mStreamWriter.Write(" 42\r\n");
			mStreamWriter.Write("0.625\r\n");
			mStreamWriter.Write(" 43\r\n");
			mStreamWriter.Write("3.75\r\n");
			mStreamWriter.Write(" 44\r\n");
			mStreamWriter.Write("1.25\r\n");
			mStreamWriter.Write(" 45\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 46\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 47\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write(" 48\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write("140\r\n");
			mStreamWriter.Write("2.5\r\n");
			mStreamWriter.Write("141\r\n");
			mStreamWriter.Write("2.5\r\n");
			mStreamWriter.Write("142\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write("143\r\n");
			mStreamWriter.Write("0.03937007874016\r\n");
			mStreamWriter.Write("144\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write("145\r\n");
			mStreamWriter.Write("0.0\r\n");
			mStreamWriter.Write("146\r\n");
			mStreamWriter.Write("1.0\r\n");
			mStreamWriter.Write("147\r\n");
			mStreamWriter.Write("0.625\r\n");
			mStreamWriter.Write(" 71\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 72\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 73\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 74\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 75\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 76\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write(" 77\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write(" 78\r\n");
			mStreamWriter.Write("     8\r\n");
			mStreamWriter.Write("170\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("171\r\n");
			mStreamWriter.Write("     3\r\n");
			mStreamWriter.Write("172\r\n");
			mStreamWriter.Write("     1\r\n");
			mStreamWriter.Write("173\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("174\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("175\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("176\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("177\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("178\r\n");
			mStreamWriter.Write("     0\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDTAB\r\n");
			// ENDSEC closes the TABLES section. The lines after it open a new section but write
			// only its code 2, so that section's name line must be the first thing the next step
			// in CreateDXF writes.
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("ENDSEC\r\n");
			mStreamWriter.Write("  0\r\n");
			mStreamWriter.Write("SECTION\r\n");
			mStreamWriter.Write("  2\r\n");
			return true;
		}
		catch (Exception e)
		{
			// The null-conditional calls let this catch run even when an earlier step has already
			// closed and nulled the writer. In that case the first Write throws, control lands
			// here, and false is returned.
			mStreamWriter?.Close();
			mStreamWriter?.Dispose();

			mStreamWriter = null;

			StringValueContainer.SaveErrorMsg(e);

			return false;
		}
	}

}
