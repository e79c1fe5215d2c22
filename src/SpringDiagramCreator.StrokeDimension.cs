/*
 * Writes a fixed group of DXF drawing entities through mStreamWriter: vertical lines, short paired
 * strokes and three text labels. Two of the labels are filled from mForDxfValues, one from
 * "Stroke" and one from "InitPress". Nearly every coordinate, handle and color is a literal, so
 * only the two value labels change between calls. This partial-class member shares the open
 * writer, the value table, mInitialPressValue and LF_CODE with the rest of SpringDiagramCreator. A
 * caller must have the writer open before calling, and must check the returned bool: on failure
 * the writer has been closed and set to null.
 */
using System;
using UnityEngine;

public partial class SpringDiagramCreator : MonoBehaviour
{

    /// <summary>
    /// Returns true once every group has been written. It returns false after any exception; in
    /// that case the writer is already closed and nulled, and the error is saved, so the caller
    /// should stop writing.
    /// </summary>
    public bool Dxf_Data6()
    {
        try
        {
            // The method starts with an entity type and no group code 0 in front of it. It writes
            // "  0" after each entity, including the last one. The output before this call must
            // therefore already end with "  0", and whatever is written next must begin with an
            // entity type.
            mStreamWriter.Write("LINE" + LF_CODE);
            // Group 5 is the entity handle. Each handle here is a fixed hex string, so any entity
            // added to this method needs a handle different from D1, D2, 41, DB through E3, EC and
            // ED.
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("D1" + LF_CODE);
            // Group 8 puts the entity on layer "0" and group 6 gives it the CONTINUOUS linetype.
            // Every entity in this method uses the same pair.
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            // Group 62 is the color number. Every LINE here uses 3 and every TEXT uses 9, each
            // written as a right-aligned field.
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            // Groups 10/20/30 are the start point and 11/21/31 the end point, with Z always 0.0.
            // Here the line runs from x 269.38 to 275.29 and drops about 1.04 in y.
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("275.28779812190157" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("158.03908123135429" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // D2 is a vertical line at x 269.38, running from y 181.68 down to 156.68, which is 25
            // units long. Its x matches the shared start point of D1, E0 and E1.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("D2" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("181.68097023135391" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("156.68097023135391" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // This TEXT entity, handle 41, prints the literal "**". It sits well apart from the
            // other entities, near (174.7, 95.9).
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("41" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("174.74529233962241" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("95.885471410789904" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // Group 40 is the text height, about 7.40 for this label. The two value labels below
            // use 6.5.
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("7.3963226008213212" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            mStreamWriter.Write("**" + LF_CODE);
            // Group 72 value 1 centers the text horizontally. Under that justification DXF places
            // the text by the 11/21 alignment point, here (187.07, 95.89), rather than the 10/20
            // point.
            mStreamWriter.Write(" 72" + LF_CODE);
            mStreamWriter.Write("     1" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("187.07249667432461" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("95.885471410789904" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // DB is a vertical line at x 173.38, running from y 182.22 down to 125.00. The tip
            // shared by DC and DD lies on it at y 143.08.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("DB" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("182.22382738135451" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("125.00046364422801" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // DC and DD both start at (173.38, 143.08) and fan out to x 179.29, one about 1.04
            // above and one about 1.04 below. Together they draw a V whose point touches line DB.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("DC" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("179.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("144.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("DD" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("173.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("179.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("142.03908123135429" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // DE and DF mirror that V. Both start at (197.38, 143.08) and open leftward to x
            // 191.47. The two V tips are 197.38 − 173.38 = 24 units apart, and the InitPress label
            // sits between them.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("DE" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("191.47010412190409" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("144.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("DF" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("143.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("191.47010412190409" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("142.03908123135429" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // E0 and E1 share the start point of D1, (269.38, 159.08), and open leftward to x
            // 263.47. D1 continues from that same point to the right.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("E0" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("263.47010412190411" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("160.12285923135451" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("E1" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("269.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.0809702313544" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("263.47010412190411" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("158.03908123135429" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // E2 and E3 start at (197.38, 159.08) and open rightward to x 203.29. Their tip and
            // the E0/E1 tip are 269.38 − 197.38 = 72 units apart, and the Stroke label is placed
            // between them.
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("E2" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.08097023135349" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("203.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("160.1228592313536" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            mStreamWriter.Write("LINE" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("E3" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     3" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("197.3789511219029" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("159.08097023135349" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("203.2877981219016" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("158.03908123135341" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // TEXT EC carries the stroke value. Its alignment point (232.24, 160.15) lies between
            // the two tips at y about 159.08.
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("EC" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("218.3756941119255" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("160.1523987938543" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            mStreamWriter.Write("  1" + LF_CODE);
            // The label is the stored Stroke string followed by " ST", so a stored "30" prints as
            // "30 ST". A null value concatenates as empty and leaves just " ST".
            mStreamWriter.Write(mForDxfValues["Stroke"] + " ST" + LF_CODE);
            mStreamWriter.Write(" 72" + LF_CODE);
            mStreamWriter.Write("     1" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("232.2423607785922" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("160.1523987938543" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write("  0" + LF_CODE);
            // TEXT ED carries the initial value label. It is centered on (186.19, 144.15), inside
            // the 24-unit span between the DC/DD and DE/DF tips.
            mStreamWriter.Write("TEXT" + LF_CODE);
            mStreamWriter.Write("  5" + LF_CODE);
            mStreamWriter.Write("ED" + LF_CODE);
            mStreamWriter.Write("  8" + LF_CODE);
            mStreamWriter.Write("0" + LF_CODE);
            mStreamWriter.Write("  6" + LF_CODE);
            mStreamWriter.Write("CONTINUOUS" + LF_CODE);
            mStreamWriter.Write(" 62" + LF_CODE);
            mStreamWriter.Write("     9" + LF_CODE);
            mStreamWriter.Write(" 10" + LF_CODE);
            mStreamWriter.Write("180.77426836260591" + LF_CODE);
            mStreamWriter.Write(" 20" + LF_CODE);
            mStreamWriter.Write("144.1523987938543" + LF_CODE);
            mStreamWriter.Write(" 30" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            mStreamWriter.Write(" 40" + LF_CODE);
            mStreamWriter.Write("6.5" + LF_CODE);
            // The text written for group 1 below is exactly one of three cases, and each case ends
            // with LF_CODE so the group stays complete.
            mStreamWriter.Write("  1" + LF_CODE);
            // An empty stored string prints "0" and skips the check on mInitialPressValue
            // entirely.
            if (mForDxfValues["InitPress"] == "")
            {
                mStreamWriter.Write("0" + LF_CODE);
            }
            else
            {
                // A non-empty string still prints "0" when mInitialPressValue is exactly 0.0. For
                // example, a stored "12.5" with mInitialPressValue 0.0 gives "0".
                if (mInitialPressValue == 0.0)
                {
                    mStreamWriter.Write("0" + LF_CODE);
                } 
                else 
                {
                    // In this branch the stored string is printed as is, not the formatted number.
                    // A stored "12.5" with mInitialPressValue 12.5 prints "12.5". A null string
                    // reaching here concatenates as empty, so the label text is blank.
                    mStreamWriter.Write(mForDxfValues["InitPress"] + LF_CODE);   
                }
            }
            // The justification and alignment-point groups come after the value. This keeps the
            // same group order as the Stroke label, whichever branch above ran.
            mStreamWriter.Write(" 72" + LF_CODE);
            mStreamWriter.Write("     1" + LF_CODE);
            mStreamWriter.Write(" 11" + LF_CODE);
            mStreamWriter.Write("186.19093502927259" + LF_CODE);
            mStreamWriter.Write(" 21" + LF_CODE);
            mStreamWriter.Write("144.1523987938543" + LF_CODE);
            mStreamWriter.Write(" 31" + LF_CODE);
            mStreamWriter.Write("0.0" + LF_CODE);
            // This trailing group 0 closes ED and hands the stream to the next entity writer.
            mStreamWriter.Write("  0" + LF_CODE);
            // Reaching this return means every Write above completed without an exception.
            return (true);
        }
        catch (Exception _exception)
        {

            // Any exception thrown in the try, from a Write or a lookup in mForDxfValues, lands
            // here. Entities written before the failure stay in the output, and the last one may
            // be cut off mid-entity. The null-conditional calls avoid a second exception when the
            // writer is already null.
            mStreamWriter?.Close();
            mStreamWriter?.Dispose();
            // Clearing the field means later code sees no writer instead of a closed one. Any
            // further Write through mStreamWriter would then raise an exception rather than write.
            mStreamWriter = null;

            // エラーメッセージ保持
            StringValueContainer.SaveErrorMsg(_exception);

            // False tells the caller that the writer is gone and the error has been saved, so it
            // should not write any more DXF sections.
            return (false);

        }

    }

}
