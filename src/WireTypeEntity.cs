using System.Collections.Generic;

/// <summary>
/// 線種ごとのスプリング種類（DBのテーブル名）
/// </summary>
public static class WireTypeEntity
{
    /// <summary>
    /// 丸線 SWY, SWU, SWR, SWS（100万回）、SWX（100万回のみ）
    /// </summary>
    public static List<string> roundSpringType = new List<string>() { "SWY", "SWU", "SWR", "SWS", "SWX" };

    /// <summary>
    /// 角線
    /// </summary>
    public static List<string> squareSpringType = new List<string>() { "SWC", "SWF", "SWL", "SWM", "SWH", "SWB", "SWG", "SWZ", "SWV" };
}
