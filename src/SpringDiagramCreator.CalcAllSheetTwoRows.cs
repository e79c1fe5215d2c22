/*
 * Writes a fixed column of DXF TEXT entities listing the values for a spring setup: processing
 * length, thickness, pressure, stripping force, spec number, spring length and rates, compression
 * and initial and final deflection in mm, kg and N, and the stroke with its usage count.
 * list1_2gyou writes each entity as DXF group-code and value line pairs, with hard-coded handles,
 * layer, colour, height and insertion points. The text comes from mForDxfValues,
 * SpecDetailContainer.specDetail, mSpringAmount and mInitialPressValue, which must all be filled
 * before the call. The stream in mStreamWriter must already be open and must end on a "  0" line,
 * because the first line written is the entity type itself. Any exception closes and clears the
 * writer and passes the error to StringValueContainer.SaveErrorMsg.
 */
using System.Windows.Forms;
using UnityEngine;

public partial class SpringDiagramCreator : MonoBehaviour
{
    ////////////////////////////////////////////////////
    //		１、２行をＤＸＦファイルに書き込む
    //		[in]	mForDxfValues["procLength"]		= 加工長
    //		[in]	mForDxfValues["Thickness"]		= 板厚
    //		[in]	mForDxfValues["ProcPress"]		= 加工圧
    //		[in]	mForDxfValues["Percentage"]		= 必要ストリッピング力 (%)
    //		[in]	mForDxfValues["RequireStripping"]		= 必要ストリッピング力
    //		[in]	SpecDetailContainer.specDetail.SpringLength		= L
    //		[in]	SpecDetailContainer.specDetail.Kgfmm				= kg/mm
    //		[in]	SpecDetailContainer.specDetail.Nmm				= N/mm
    //		[in]	mForDxfValues["CompLength"]		= 圧縮長
    //		[in]	mForDxfValues["InitPress"]		= 初圧
    //		[in]	mForDxfValues["syuuatu"]	   　= 終圧
    //		[in]	mSpringAmount					= ｽﾌﾟﾘﾝｸﾞの本数
    //		[in]	mInitialPressValue				= 初圧
    //		[in]	mForDxfValues["Stroke"]			= ｽﾄﾛｰｸ(ｓｔ行)
    //		[in]	mForDxfValues["springUsageCount"]	= 使用回数
    private void list1_2gyou()
    {
        // All twenty entities are written inside one try block, so a failure anywhere stops the
        // run. Whatever entities were already written stay in the output and are not rolled back.
        try
        {
            // 座標値を書く
            // １行
            this.mStreamWriter.Write("TEXT" + "\r\n");
            // Group 5 is the entity handle, written in hex: 14B through 14F, then 150 through 15D.
            // DXF needs handles to be unique within a drawing, so new entities added here or
            // elsewhere in the file must not reuse these values.
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("14B" + "\r\n");
            // Layer "0" and colour number 9 (group 62) are the same for every entity in this
            // method, so all the lines share one layer and one colour.
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            // X is the same for every entity, so all the texts line up on one left edge. Only the
            // Y value (group 20) changes from one entity to the next.
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            // The Y values go down by about 10.8333 per row, for example 38.2175 - 27.3841 =
            // 10.8334. Some steps are about 21.667 instead, which leaves one empty row between
            // groups.
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("38.217454054376383" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            // Group 40 sets the text height to 6.5 drawing units. That is smaller than the row
            // pitch of about 10.83, so rows next to each other do not overlap.
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            // Group 1 carries the text that is shown. The next line must be exactly one line,
            // because a line break inside the value would be read as the next group code.
            this.mStreamWriter.Write("  1" + "\r\n");
            this.mStreamWriter.Write("加工長 = " + this.mForDxfValues["procLength"] + "m/m" + "\r\n");
            // "  0" ends this entity's group list and starts the next entity. The next line to be
            // written must therefore be an entity type such as TEXT.
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("14C" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("27.38412072104305" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // This line and several others end with LF_CODE rather than the literal "\r\n" used
            // elsewhere. The text value still has to finish the line before the "  0" that
            // follows.
            this.mStreamWriter.Write("板厚 = t" + this.mForDxfValues["Thickness"] + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("14D" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("16.550787387709718" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            this.mStreamWriter.Write("加工圧 = " + this.mForDxfValues["ProcPress"] + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("14E" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            // From 5.7175 to -15.9492 the Y step is 21.6667, about twice the pitch. This leaves an
            // empty row between the stripping-force line and the spec number.
            this.mStreamWriter.Write("5.7174540543763888" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The percentage and the required stripping force are both read from mForDxfValues and
            // concatenated as stored. No arithmetic is done here, so any rounding or formatting
            // must already be in the stored strings.
            this.mStreamWriter.Write("必要ストリッピング力 (" + this.mForDxfValues["Percentage"] + "％) = " + this.mForDxfValues["RequireStripping"] + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("14F" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            // The X value ends with LF_CODE instead of "\r\n". Whatever LF_CODE holds has to end
            // the line, or the " 20" code after it merges with this coordinate.
            this.mStreamWriter.Write("174.8400629157876" + LF_CODE);
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-15.94921261229026" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The spec number is written on its own with no label. If it held a line break, the
            // DXF pairs after it would be thrown out of step.
            this.mStreamWriter.Write(SpecDetailContainer.specDetail.SpecNo + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("150" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-26.782545945623589" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // SpringLength, Kgfmm and Nmm are formatted with the default ToString. The decimal
            // separator and digit count therefore follow the current culture and the value's type,
            // not a fixed DXF format.
            this.mStreamWriter.Write("L = " + SpecDetailContainer.specDetail.SpringLength.ToString() + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("151" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-37.615879278956918" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            this.mStreamWriter.Write("kg/mm = " + SpecDetailContainer.specDetail.Kgfmm.ToString() + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("152" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-48.449212612290253" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            this.mStreamWriter.Write("N/mm = " + SpecDetailContainer.specDetail.Nmm.ToString() + LF_CODE);
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("153" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-59.282545945623582" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // 圧縮長 is followed by "mm", while 加工長 above uses "m/m". Each unit suffix is literal
            // text, so a change to one row's unit does not affect the others.
            this.mStreamWriter.Write("圧縮長 = " + this.mForDxfValues["CompLength"] + "mm" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("154" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-80.949212612290225" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // Fixed heading rows like this one split the deflection (mm), force (kg) and force (N)
            // groups. Their Y positions leave a double step before each heading, for example
            // -59.28 to -80.95.
            this.mStreamWriter.Write("---------- SPタワミ ---------" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("155" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-91.782545945623596" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // mInitialPressValue, not the InitPress string, decides the branch. When it equals 0,
            // literal "0mm" is written and mForDxfValues["InitPress"] is not read at all. The same
            // test repeats for the kg and N rows below.
            if (this.mInitialPressValue == 0)
            {
                this.mStreamWriter.Write("初圧 = 0mm" + "\r\n");
            }
            else
            {
                this.mStreamWriter.Write("初圧 = " + this.mForDxfValues["InitPress"] + "mm" + "\r\n");
            }
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("156" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-102.6158792789569" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // 終圧 has no zero branch, so mForDxfValues["syuuatu"] is always read and printed, even
            // when the initial pressure is zero.
            this.mStreamWriter.Write("終圧 = " + this.mForDxfValues["syuuatu"] + "mm" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("157" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-124.2825459456236" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // This heading opens the kg group. The two rows below repeat the mm deflection and add
            // the force per spring, the spring count and the total.
            this.mStreamWriter.Write("------------ kg ------------" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("158" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-135.1158792789569" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The zero check is repeated so a zero initial pressure shows "0kg" here and "0N" in
            // the N group. In that case SpInitPress, SpInitPressKgf, aturyoku_N_1p and
            // SpInitPressN are never read.
            if (this.mInitialPressValue == 0)
            {
                this.mStreamWriter.Write("初圧 = 0kg" + "\r\n");
            }
            else
            {
                // Builds "初圧 = {InitPress}mm --> {SpInitPress}X{count}={SpInitPressKgf}kg". With
                // stored values "2", "5.0" and "20.0" and mSpringAmount 4, this gives "初圧 = 2mm
                // --> 5.0X4=20.0kg". The product is not computed here, so the three parts agree
                // only if whatever filled mForDxfValues made them agree.
                this.mStreamWriter.Write("初圧 = " + this.mForDxfValues["InitPress"] + "mm --> " + this.mForDxfValues["SpInitPress"] + "X" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpInitPressKgf"] + "kg" + "\r\n");
            }
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("159" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-145.9492126122903" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The final-pressure row follows the same pattern but puts "kg" before the X, for
            // example "終圧 = 6mm --> 15.0kgX4=60.0kg". Its per-spring and total values come from
            // SpBtmEndPress and SpBtmEndKgf.
            this.mStreamWriter.Write("終圧 = " + this.mForDxfValues["syuuatu"] + "mm --> " + this.mForDxfValues["SpBtmEndPress"] + "kgX" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpBtmEndKgf"] + "kg" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("15A" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-167.6158792789569" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // This heading opens the newton group. Its two rows mirror the kg rows, with values
            // from the N keys of mForDxfValues.
            this.mStreamWriter.Write("------------- N -----------" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("15B" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-178.4492126122903" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            if (this.mInitialPressValue == 0)
            {
                this.mStreamWriter.Write("初圧 = 0N" + "\r\n");
            }
            else
            {
                // Per-spring newtons come from aturyoku_N_1p and the total from SpInitPressN,
                // joined as "{InitPress}mm --> {per}NX{count}={total}N". mSpringAmount is turned
                // into text with its default ToString.
                this.mStreamWriter.Write("初圧 = " + this.mForDxfValues["InitPress"] + "mm --> " + this.mForDxfValues["aturyoku_N_1p"] + "NX" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpInitPressN"] + "N" + "\r\n");
            }
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("15C" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-189.28254594562361" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The final-pressure row in newtons reads aturyoku_N2_1p for one spring and SpBtmEndN
            // for the total, and uses the same syuuatu deflection as the mm and kg rows.
            this.mStreamWriter.Write("終圧 = " + this.mForDxfValues["syuuatu"] + "mm --> " + this.mForDxfValues["aturyoku_N2_1p"] + "NX" + this.mSpringAmount.ToString() + "=" + this.mForDxfValues["SpBtmEndN"] + "N" + "\r\n");
            this.mStreamWriter.Write("  0" + "\r\n");

            this.mStreamWriter.Write("TEXT" + "\r\n");
            this.mStreamWriter.Write("  5" + "\r\n");
            this.mStreamWriter.Write("15D" + "\r\n");
            this.mStreamWriter.Write("  8" + "\r\n");
            this.mStreamWriter.Write("0" + "\r\n");
            this.mStreamWriter.Write(" 62" + "\r\n");
            this.mStreamWriter.Write("     9" + "\r\n");
            this.mStreamWriter.Write(" 10" + "\r\n");
            this.mStreamWriter.Write("174.8400629157876" + "\r\n");
            this.mStreamWriter.Write(" 20" + "\r\n");
            this.mStreamWriter.Write("-210.9492126122903" + "\r\n");
            this.mStreamWriter.Write(" 30" + "\r\n");
            this.mStreamWriter.Write("0.0" + "\r\n");
            this.mStreamWriter.Write(" 40" + "\r\n");
            this.mStreamWriter.Write("6.5" + "\r\n");
            this.mStreamWriter.Write("  1" + "\r\n");
            // The last row puts the stroke and the usage count on one line, and "万回" after the
            // count. With Stroke "10" and springUsageCount "50" the text is "ST = 10  ( 使用回数 50万回
            // )".
            this.mStreamWriter.Write("ST = " + this.mForDxfValues["Stroke"] + "  ( 使用回数 " + this.mForDxfValues["springUsageCount"] + "万回 )" + "\r\n");
            // The method ends right after this "  0". The caller must next write another entity
            // type, or the end of the section, so the group list stays well formed.
            this.mStreamWriter.Write("  0" + "\r\n");
        }
        catch (System.Exception ex)
        {
            // ファイルをクローズ
            this.mStreamWriter?.Close();
            // The writer is closed, disposed and set to null so the failed output is not used
            // again through this field. Code that writes to mStreamWriter after this method
            // returns must first check for null or open a new writer.
            this.mStreamWriter?.Dispose();
            this.mStreamWriter = null;
            // The exception is recorded through StringValueContainer.SaveErrorMsg and not
            // rethrown. The caller gets no failure signal from the method itself, so it can only
            // tell by seeing mStreamWriter set to null.
            StringValueContainer.SaveErrorMsg(ex);
        }
    }
}
