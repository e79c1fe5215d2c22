using System;

/// <summary>
/// エラーメッセージ保持用クラス
/// 各スクリプトのcatchで保存し、システム情報パネルで表示する
/// </summary>
public static class StringValueContainer
{
    /// <summary>
    /// 最後に保存したエラー（時刻付き）。エラーが無い間は空文字
    /// </summary>
    public static string errorMsgTxt = string.Empty;

    /// <summary>
    /// エラーを時刻付きで保存する
    /// </summary>
    public static void SaveErrorMsg(Exception ex)
    {
        string ngTime = DateTime.Now.ToString("yyyy年MM月dd日hh時mm分ss秒");
        errorMsgTxt = ngTime + ex.ToString();
    }
}
