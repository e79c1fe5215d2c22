/*
 * Writes a fixed set of DXF entities into the shared mStreamWriter: green LINE entities at
 * hard-coded coordinates and two TEXT labels. One label carries the spring length minus
 * mInitialPressValue and the other a value read from mForDxfValues. Each entity is a run of
 * group-code and value lines, each ended by LF_CODE. The method starts straight with an entity
 * name, so the stream must already have been left just after a "  0" code, and it leaves the
 * stream in that same state for whatever is written next. On any exception the shared writer is
 * closed and cleared, the error is saved, and false comes back.
 */
using UnityEngine;


using System;


public partial class SpringDiagramCreator : MonoBehaviour
{
    /// <summary>
    /// Returns true once every entity below has gone to the writer; returns false if any write or
    /// value lookup threw, after tearing down mStreamWriter.
    /// </summary>
    public bool Dxf_Data5()
    {
        //--------------------------------- LINES ~ "" ---------------------------------//
        try
        {

            #region LINES
            // DXF group code 5 is the entity handle, 8 the layer, 6 the linetype, 62 the colour
            // number, 10/20/30 the start point and 11/21/31 the end point. Handles in this method
            // run C7 to D0 in hex order and must stay unique across the whole file.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("C7" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("127.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("179.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("128.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // Group code 0 ends this entity and announces the next one, whose name is the next
            // write.
            mStreamWriter.Write("  0" + LF_CODE);


            // Starts at the same point as C7, and both end at x 179.29. C7 rises to y 128.12 and
            // this one falls to 126.04, so the pair mirrors about y 127.08 with a 1.04 offset each
            // way.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("C8" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("127.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("179.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("126.0390812313543" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            // Group 40 sets the text height to 6.5 and group 1 carries the string. The insertion
            // point y 144.66 is 1.57 above the horizontal line CA at y 143.08.
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("C9" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("274.15881365048062" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("144.65533760024559" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);

            // Worked example: a SpringLength of 50 and an mInitialPressValue of 10 give setLength
            // 40, written as "SET LENGTH 40". The float is turned into text by string
            // concatenation, so its decimal digits follow the default float formatting.
            float setLength = SpecDetailContainer.specDetail.SpringLength - mInitialPressValue;
            mStreamWriter.Write("SET LENGTH " + setLength + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);




            // Horizontal line at y 143.08 from x 173.38, the start of the C7/C8 pair 16 units
            // below, to x 380.43. It is the same right end as CF.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CA" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("380.42882851662489" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            // CB and CC repeat the C7/C8 shape shifted 24 units right and 16 up. Both start at
            // (197.38, 143.08) on line CA, and they end 1.04 above and below it at x 203.29.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CB" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("203.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("144.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CC" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("203.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("142.03908123135429" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);



            // Vertical line at x 197.38 running from y 202.36 down to y 140.68. It passes through
            // the CA level at y 143.08 and the CF level at y 159.08, where CB/CC and CF begin.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CD" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("202.36221938135429" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("140.68097023135391" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            // Second label, again at height 6.5, placed at y 160.66. That is the same 1.57 above
            // line CF at y 159.08 that the SET LENGTH label keeps above CA.
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CE" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("281.74988399130319" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("160.65533760024559" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            // The entry under "CompLength" is appended as text after the label. If the lookup
            // throws, control jumps to the catch with this entity only partly written.
            mStreamWriter.Write("COMP.LENGTH " + mForDxfValues["CompLength"] + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            // Horizontal line at y 159.08 from the vertical line CD at x 197.38 to x 380.43, 16
            // units above CA. Its start y is written with a longer tail of digits than its end y.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("CF" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.08097023135349" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("380.42882851662489" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("159.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);



            // Single stroke from (269.38, 159.08) on line CF, rising by 5.91 in x and 1.04 in y to
            // (275.29, 160.12). That is the same slope as C7 and CB, with no mirrored partner in
            // this method.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("D0" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE); //register line color 3 == Green
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("275.28779812190157" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("160.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);


            #endregion

            // Reached only if every Write above succeeded, so the stream now ends just after the
            // final "  0" code.
            return true;
        }
        catch (Exception e)
        {
            // The writer is closed and disposed here rather than left open, so a failed export
            // does not keep the output handle held. The null-conditional calls cover the case
            // where the writer was already null when the exception arose.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            // Clearing the shared field lets other code tell that no writer is open any more.
            mStreamWriter = null;
            // The exception is handed to StringValueContainer.SaveErrorMsg before returning, so
            // the cause is kept even though the method itself only reports false.
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

}
