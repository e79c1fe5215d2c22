/*
 * Edits two settings kept in PlayerPrefs through input fields: the mail address used by
 * ManagerMessagePanel.OpenMailer and a shear coefficient. Start shows the stored coefficient, and
 * each end-edit handler writes its field back. A help button opens the manual page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 設定画面操作用マネージクラス
/// </summary>
public class ManagerSettingPanel : MonoBehaviour
{

    /// <summary>
    /// 設定パネルのアドレス記入欄
    /// </summary>
    [Header("InputField メールアドレス入力")]
    public InputField inptMailAddress;
    /// <summary>
    /// 設定パネルせん断係数記入欄
    /// </summary>
    [Header("InputField せん断係数入力")]
    public InputField inptShearCoefficient;
 
    /// <summary>
    /// 1フレーム目の処理
    /// </summary>
    private void Start()
    {
        try
        {
            //キーからせん断係数取得 ない場合は35
            var shearCoefficient = PlayerPrefs.GetFloat("ShearCoefficient", 35f);
            // ToString uses the current culture, the same culture that float.Parse reads with in
            // OnEndShearCoefficient.
            inptShearCoefficient.text = shearCoefficient.ToString();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// メールアドレス入力確定時の操作
    /// </summary>
    public void OnEndMailAddressInput()
    {
        // Stored exactly as typed, with no validation. An empty field saves an empty address.
        try
        {
            //入力されたアドレスを取得
            var inputText = inptMailAddress.text;

            //適用
            PlayerPrefs.SetString("SendToMailAdress", inputText);
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// せん断係数が入力されたときの処理
    /// </summary>
    public void OnEndShearCoefficient()
    {
        try
        {
            // Empty or non-numeric text makes float.Parse throw. The catch logs it, and the stored
            // value stays as it was.
            var text = inptShearCoefficient.text;
            //適用
            PlayerPrefs.SetFloat("ShearCoefficient", float.Parse(text));
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// 遊び方ボタンが押された時の処理
    /// </summary>
    public void OnClickHowToUse()
    {
        try
        {
            // Application.OpenURL passes the page to the platform's browser.
            Application.OpenURL("http://manual.example/sppcapp/index.html");
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
}
