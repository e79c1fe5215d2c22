/*
 * Holds the message and title text of a popup that ManagerMessagePanel.ShowPopUp creates from a
 * prefab and fills through the two setters. HidePopUpPanel removes the popup for good, so each
 * popup instance is shown once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// プロコンパニオンコンポーネントのポップアップの制御を行うクラス
/// </summary>
public class ManagerPopUpPanel : MonoBehaviour
{
    /// <summary>
    /// ポップアップパネルのテキスト コンポーネント参照用
    /// </summary>
    [Header("ポップアップパネルのメッセージ表示テキスト")]
    public Text txtPopupMsg;
    /// <summary>
    /// ポップアップパネルのテキスト コンポーネント参照用
    /// </summary>
    [Header("ポップアップパネルのタイトル表示テキスト")]
    public Text txtTitleMsg;

    /// <summary>
    /// 表示テキストを設定
    /// </summary>
    /// <param name="msg"></param>
    public void setMsgText(string msg)
    {
        // If the Text reference is unassigned, this throws. The error is only logged, and the
        // popup is left without its message.
        try
        {
            txtPopupMsg.text = msg;
        }
        catch(Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// タイトルを設定
    /// </summary>
    /// <param name="title"></param>
    public void setTitleText(string title)
    {
        try
        {
            txtTitleMsg.text = title;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// ポップアップを消す
    /// </summary>
    public void HidePopUpPanel()
    {
        // Destroys the popup instead of deactivating it, so showing another message needs a new
        // instance.
        try
        {
            //ポップアップを一回消したらメモリの解放のため破壊する。
            Destroy(this.gameObject);
            
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
}
