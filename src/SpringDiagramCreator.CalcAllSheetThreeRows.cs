/*
 * Writes a fixed column of 22 DXF TEXT entities to the shared mStreamWriter, giving a spring's
 * processing data: length, thickness, pressure, stripping force, spec number, rate, compressed
 * length, then deflection, kg and N blocks and a stroke line. Most values come as preformatted
 * strings from mForDxfValues or from SpecDetailContainer.specDetail, and mInitialPressValue and
 * mSpringAmount shape the initial-pressure and per-spring lines. The writer must already be open
 * and placed where entities may be added, because each entity starts with its own TEXT line and
 * ends with the "  0" line that opens the next one. On any failure the writer is closed, the field
 * is set to null and the error is passed to StringValueContainer.SaveErrorMsg.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using UnityEngine;
using UnityEngine.UI;

public partial class SpringDiagramCreator : MonoBehaviour
{
    /// <summary>
    /// Emits every entity as DXF group-code and value pairs, one per line: 5 is the handle, 8 the
    /// layer, 62 the colour, 10, 20 and 30 the X, Y and Z insertion point, 40 the text height and 1
    /// the text string. Only the Y coordinate, the handle and the text change from one entity to
    /// the next. It returns nothing, and failure shows only as a null mStreamWriter and a saved
    /// error.
    /// </summary>
    private void list1_3gyou()
    {
        // Everything written before an exception stays in the output, so a failure can leave a
        // partly written entity behind. The catch closes the stream at that point instead of
        // rethrowing.
        try 
        {
            // The caller must already have written the "  0" that comes before this first TEXT.
            // Each entity here then ends with "  0", so the last one leaves a separator for
            // whatever the caller writes next.
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        // Handles are hexadecimal and must be unique in a DXF drawing. This method uses 161
	        // through 16F and then 170 through 176, so any entity added here needs a handle that
	        // nothing else in the drawing already uses.
	        mStreamWriter.Write("161" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        // Every entity goes on layer "0" with colour 9. Change these pairs in all 22 blocks
	        // together, or the column will no longer be uniform.
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        // All entities share this X, so the lines form one left-aligned column. Moving the
	        // column means editing this value in every block.
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        // Rows step down by 10.8333… per line, which is 5/3 of the 6.5 text height. For
	        // example, 39.0584 − 28.2250 = 10.8333. Some steps are twice as large, such as 6.5584
	        // to −15.1083, and they leave a blank row between groups.
	        mStreamWriter.Write("39.058365220605531" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        // Every entity uses text height 6.5. Changing it without changing the Y steps would
	        // make lines overlap or spread apart.
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // The mForDxfValues values are concatenated as they are, so any rounding or formatting
	        // must happen before this method runs. Only this label has the suffix "m/m"; the later
	        // length lines use "mm".
	        mStreamWriter.Write("加工長 = " + mForDxfValues["procLength"] + "m/m" + "\r\n");
	        mStreamWriter.Write("  0" + "\r\n");
	        mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("162" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("28.225031887272198" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // This value line ends with LF_CODE, not the literal "\r\n" used elsewhere. Whatever
	        // LF_CODE holds must still end the line, or the following "  0" would join the text
	        // string.
	        mStreamWriter.Write("板厚 = t" + mForDxfValues["Thickness"] + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("163" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("17.391698553938859" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("加工圧 = " + mForDxfValues["ProcPress"] + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("164" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("6.5583652206055367" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Two lookups fill one line. Percentage goes inside the parentheses before the 「％」
	        // sign and RequireStripping after the equals sign, so the line reads "(p％) = value".
	        mStreamWriter.Write("必要ストリッピング力 (" + mForDxfValues["Percentage"] + "％) = " + mForDxfValues["RequireStripping"] + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("165" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        // This Y is 21.6667 below the row above it, which is two row steps, so a blank row
	        // separates the force lines from the spec-number group.
	        mStreamWriter.Write("-15.10830144606112" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // The spec number is written with no label, so this row shows
	        // SpecDetailContainer.specDetail.SpecNo alone.
	        mStreamWriter.Write(SpecDetailContainer.specDetail.SpecNo + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("166" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-25.941634779394441" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // SpringLength, Kgfmm and Nmm are turned to text with a plain ToString(). Their format
	        // therefore follows the current culture and the value's own type, not mForDxfValues.
	        mStreamWriter.Write("L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("167" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-36.77496811272777" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("168" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-47.608301446061098" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + LF_CODE);
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("169" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-58.441634779394427" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Last line of the first group. After it comes a two-step gap at −80.1083 before the
	        // deflection header.
	        mStreamWriter.Write("圧縮長 = " + mForDxfValues["CompLength"] + "mm" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16A" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-80.108301446061077" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Fixed header text that opens the deflection group. The three lines after it give
	        // initial, start and final positions in mm.
	        mStreamWriter.Write("---------- SPタワミ ---------" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16B" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-90.941634779394434" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // With mInitialPressValue at zero the line shows a literal 0mm and "InitPress" is not
	        // read. Any other value prints the stored string from mForDxfValues.
	        if (mInitialPressValue == 0)
	        {
		        mStreamWriter.Write("初圧 = 0mm" + "\r\n");
	        }
	        else
	        {
		        mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm" + "\r\n");
	        }
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16C" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-101.77496811272771" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");

	        mStreamWriter.Write("  1" + "\r\n");
	        // In all three groups, "kakou" is the processing-start position and "syuuatu" is the
	        // final position. Each group shows the same mm value, and the kg and N groups add the
	        // matching force.
	        mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16D" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-112.60830144606111" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16E" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        // Another two-step gap, from −112.6083 to −134.2750, separates the deflection group
	        // from the kg header.
	        mStreamWriter.Write("-134.27496811272781" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("------------ kg ------------" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("16F" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-145.10830144606109" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Same zero test as in the deflection group. When it holds, the kg line reads a fixed
	        // 0kg and none of the initial-pressure keys are looked up.
	        if (mInitialPressValue == 0)
	        {
		        mStreamWriter.Write("初圧 = 0kg" + "\r\n");
	        }
	        else
	        {
		        // Format is "<mm> --> <per-spring>kgX<count>=<total>kg". With InitPress "2",
		        // SpInitPress "5", mSpringAmount 4 and SpInitPressKgf "20", it prints "初圧 = 2mm
		        // --> 5kgX4=20kg". The total is a stored string and is not computed here, so it
		        // agrees with per-spring × count only if the values put in mForDxfValues agree.
		        mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm -->" + " " + mForDxfValues["SpInitPress"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpInitPressKgf"] + "kg" + "\r\n");
	        }
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("170" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-155.94163477939441" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Same layout as the initial line, using StartProc and StartProcKgf. This line has no
	        // zero check, so those keys are always read when the method gets this far.
	        mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm -->" + " " + mForDxfValues["StartProc"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["StartProcKgf"] + "kg" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("171" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-166.77496811272781" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // The final-pressure kg line uses SpBtmEndPress per spring and SpBtmEndKgf as the
	        // total, with mSpringAmount written between them.
	        mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm -->" + " " + mForDxfValues["SpBtmEndPress"] + "kgX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpBtmEndKgf"] + "kg" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("172" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        // A two-step gap, from −166.7750 to −188.4416, comes before the N header. The N group
	        // repeats the kg layout with N units.
	        mStreamWriter.Write("-188.44163477939449" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("------------- N -----------" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("173" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-199.27496811272781" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // The third zero test on mInitialPressValue. Here it gives "0 N" with a space, while
	        // the kg line writes 0kg with none.
	        if (mInitialPressValue == 0)
	        {
		        mStreamWriter.Write("初圧 = 0 N" + "\r\n");
	        }
	        else
	        {
		        // The N version of the initial line. It prints aturyoku_N_1p per spring and
		        // SpInitPressN as the total, with "NX" in place of "kgX".
		        mStreamWriter.Write("初圧 = " + mForDxfValues["InitPress"] + "mm -->" + " " + mForDxfValues["aturyoku_N_1p"] + "NX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpInitPressN"] + "N" + "\r\n");
	        }
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("174" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-210.1083014460612" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // The start and final N lines read aturyoku_N1_1p with StartProcN, and aturyoku_N2_1p
	        // with SpBtmEndN. Each pair has to match the kg lines above for the drawing to agree
	        // with itself.
	        mStreamWriter.Write("加工開始 = " + mForDxfValues["kakou"] + "mm -->" + " " + mForDxfValues["aturyoku_N1_1p"] + "NX" + mSpringAmount.ToString() + "=" + mForDxfValues["StartProcN"] + "N" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("175" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        mStreamWriter.Write("-220.94163477939449" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        mStreamWriter.Write("終圧 = " + mForDxfValues["syuuatu"] + "mm -->" + " " + mForDxfValues["aturyoku_N2_1p"] + "NX" + mSpringAmount.ToString() + "=" + mForDxfValues["SpBtmEndN"] + "N" + "\r\n");
            mStreamWriter.Write("  0" + "\r\n");
            mStreamWriter.Write("TEXT" + "\r\n");
	        mStreamWriter.Write("  5" + "\r\n");
	        mStreamWriter.Write("176" + "\r\n");
	        mStreamWriter.Write("  8" + "\r\n");
	        mStreamWriter.Write("0" + "\r\n");
	        mStreamWriter.Write(" 62" + "\r\n");
	        mStreamWriter.Write("     9" + "\r\n");
	        mStreamWriter.Write(" 10" + "\r\n");
	        mStreamWriter.Write("173.61709410639509" + "\r\n");
	        mStreamWriter.Write(" 20" + "\r\n");
	        // This Y sits one more two-step gap below the N group and is the lowest row, at
	        // −242.6083.
	        mStreamWriter.Write("-242.60830144606109" + "\r\n");
	        mStreamWriter.Write(" 30" + "\r\n");
	        mStreamWriter.Write("0.0" + "\r\n");
	        mStreamWriter.Write(" 40" + "\r\n");
	        mStreamWriter.Write("6.5" + "\r\n");
	        mStreamWriter.Write("  1" + "\r\n");
	        // Stroke goes after "ST = ", and springUsageCount goes inside 「使用回数 …万回」, a count
	        // written in units of ten thousand.
	        mStreamWriter.Write("ST = " + mForDxfValues["Stroke"] + "  ( 使用回数 " + mForDxfValues["springUsageCount"] + "万回 )" + "\r\n");
            // Trailing "  0" that closes the last TEXT entity. The caller must write a valid
            // entity or section end right after it, or the file will not parse.
            mStreamWriter.Write("  0" + "\r\n");
        }
        catch (Exception e)
        {
            // The null-conditional calls let this cleanup run even if the writer was already null,
            // which is a likely cause of the exception in the first place. After this the field is
            // null, so later code that writes through mStreamWriter must check for null first.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            mStreamWriter = null;

            // The exception is recorded and not rethrown, so the caller returns normally and can
            // only detect the failure by finding mStreamWriter null.
            StringValueContainer.SaveErrorMsg(e);
        }

    }
}
