/*
 * Checks that the gas-spring diagram writer puts a result panel's values into a DXF file as TEXT
 * entities, and that it refuses to write when one value is missing. DxfTexts reads a written file
 * back with the same code page and checks that the file ends with the EOF marker. It then collects
 * the values of group code 1 in file order, so this test and JobTests can compare a diagram's
 * texts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class GasDxfTests
{
    static readonly Encoding ShiftJis = Encoding.GetEncoding(932);

    // The values ManagerCalculatingGas.ShowMessagePanel hands over with a result panel.
    static Dictionary<string, string> PanelValues() => new Dictionary<string, string>
    {
        { "Clearance", "2" }, { "UsageStroke", "20" }, { "InitGasPress", "100" }, { "EndGasPress", "150" },
        { "GasSpStroke", "25" }, { "GasSpLength", "120" }, { "CalcTotalPress", "420" },
        { "GasSpecNo", "GS-150" }, { "GasSpringRate", "2" },
    };

    /// <summary>The values of the TEXT entities, read back as group-code/value pairs.</summary>
    public static List<string> DxfTexts(string path)
    {
        // Splitting on CRLF alone means every line the writer emits must end in CRLF; the CRLF
        // after EOF leaves an empty last element.
        var lines = File.ReadAllText(path, ShiftJis).Split(new[] { "\r\n" }, System.StringSplitOptions.None);
        Assert.Equal(new[] { "  0", "EOF", "" }, lines.Skip(lines.Length - 3));
        var texts = new List<string>();
        // Even indices hold group codes and odd indices hold values; the i + 1 bound stops before
        // the empty element left by the split.
        for (int i = 0; i + 1 < lines.Length; i += 2)
        {
            // A value landing in a code position would shift the pairing, and this check catches
            // it.
            Assert.Matches(@"^ *\d+$", lines[i]);
            // Codes are padded, as in "  1", so the line is trimmed before it is compared.
            if (lines[i].Trim() == "1") texts.Add(lines[i + 1]);
        }
        return texts;
    }

    [Fact]
    public void PanelValuesGoIntoTheFileAndAMissingOneFails()
    {
        var path = Path.GetTempFileName();
        var creator = new SpringDiagramCreatorGAS();
        // The 3 is the spring count shown as the multiplier in the last expected text. With an
        // empty third argument the first text is ****, whereas die-2 in JobTests takes that place.
        creator.SetParameter(PanelValues(), 3, "");
        using (var writer = new StreamWriter(path, false, ShiftJis))
        {
            Assert.True(creator.CreateDXF(writer));
        }
        Assert.Equal(new[]
        {
            "****", "GS-150", "L = 120mm", "kg/mm = 2", "ストローク = 25", "実ストローク = 20", "クリアランス = 2mm",
            "---------- SPタワミ ---------", "初圧 = 100kg", "終圧 = 150kg", "---------- kg ---------",
            "初圧(100kg) + (ばね定数(2kg/mm) x 実ストローク(20mm)) x 3本 = 420kg",
        }, DxfTexts(path));

        var values = PanelValues();
        values.Remove("CalcTotalPress");
        creator.SetParameter(values, 3, "die 1");
        var writer2 = new StreamWriter(path, false, ShiftJis);
        // A failed write still disposes the writer it was handed, so a later write throws.
        Assert.False(creator.CreateDXF(writer2));
        Assert.Throws<System.ObjectDisposedException>(() => writer2.Write("x"));
    }
}
