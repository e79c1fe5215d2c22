/*
 * Drives a message panel that asks for a diagram name, writes a spring diagram DXF file to a path
 * picked in a Windows save dialog, and reports the outcome in a popup. Callers first hand over the
 * values with one of the DeliveryData overloads. OnClickCreateDxfFile then opens a writer through
 * PrepareStreamWriter, passes it to a coil or gas spring creator chosen by the stored flag, and
 * closes it. The chosen path stays in mFilePath, and OpenMailer later passes it to an Android mail
 * call. Most methods catch their errors and log them through StringValueContainer.SaveErrorMsg
 * instead of showing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 各メッセージパネル操作用管理クラス
/// </summary>
public class ManagerMessagePanel : MonoBehaviour
{
    //メッセージパネル 入力エリア
    [Header("InputField スプリング線図名")]
    public InputField mInptSpringDiagram;
    //メッセージパネル 出力ボタン
    [Header("DXFファイル作成ボタン")]
    public Button mBtnCreateDxf;
   
    //メッセージパネル テキスト
    [Header("メッセージ表示テキスト")]
    public Text mTxtMsg;
    //メッセージパネル タイトル
    [Header("タイトル表示テキスト")]
    public Text mTxtTitle;

    //ローカルメンバ
    private string mFilePath = string.Empty;//DXFファイルパス
    private string mDiagramName = string.Empty;//線図名
    /// <summary>
    /// Opened by PrepareStreamWriter, then closed and set to null by OnClickCreateDxfFile after
    /// every attempt, so each click writes through a fresh writer.
    /// </summary>
    private StreamWriter mStreamWriter;//StreamWriter用変数
    /// <summary>
    /// Only DeliveryData sets these values, and they are passed unchanged to the creator. The field
    /// is null until DeliveryData runs.
    /// </summary>
    private Dictionary<string, string> mDicDxfValue;
    /// <summary>
    /// Selects the creator: true uses SpringDiagramCreator and false uses SpringDiagramCreatorGAS.
    /// The default is the coil creator.
    /// </summary>
    private bool mIsCoilSpring = true;
    private int mSpringAmount = 1;
    /// <summary>
    /// Passed only to the coil creator. The gas overload of DeliveryData leaves it unchanged.
    /// </summary>
    private bool mIsCalcAll = true;

    /// <summary>
    /// 1フレーム目の処理
    /// 
    /// </summary>
    private void Start()
    {
    }
    /// <summary>
    /// StreamWriterの準備をする関数
    /// </summary>
    /// <returns>処理結果:0 正常 1 保存先が選択されない問題 </returns>
    private int PrepareStreamWriter()
    {
        try
        {
            // 文字コード
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(932);
            // Cleared first so that a cancelled dialog gives an empty path and return code 1.
            // OpenMailer then gets an empty path rather than the one from an earlier save.
            mFilePath = string.Empty;
            //ファイル保存ダイアログの設定
            System.Windows.Forms.SaveFileDialog sfDialog = new System.Windows.Forms.SaveFileDialog
            {
                Filter = "DXF File(*.dxf)|*.dxf",
                RestoreDirectory = false,
                Title = "DXFファイル名と保存先を指定"
            };
            //ダイアログを表示する
            if (sfDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //「保存」ボタンがクリックされたとき、選択されたファイル名を取得します
                mFilePath = sfDialog.FileName;
            }
            // Pressing cancel or closing the dialog leaves the path empty, and the caller treats
            // that as "do nothing".
            if (!string.IsNullOrEmpty(mFilePath))
            {
                //ファイルパスが取得できている時、出力先が確定しているので、ストリームライターを準備
                if (mStreamWriter == null)
                {
                    // The second argument false overwrites an existing file instead of appending
                    // to it.
                    mStreamWriter = new StreamWriter(mFilePath, false, encoding);
                }
                return 0;
            }
            else
            {
                //保存先が確定できないとき
                return 1;
            }
                   
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
            // The exception goes on to OnClickCreateDxfFile, whose catch logs it a second time and
            // releases any open writer.
            throw e;
        }
    }
    /// <summary>
    /// ポップアップを表示する
    /// </summary>
    /// <param name="msg"></param>
    private void ShowPopUp(string msg,string title)
    {
        try
        {
            //ポップアップパネル
            GameObject pnlCreateDxfEnd;

            //ポップアップ読み出し
            GameObject popup = (GameObject)Resources.Load("Prefabs/pnlPopUp");
            Vector3 position = new Vector3(0, 0, 0);

            //ポップアップ生成
            pnlCreateDxfEnd = Instantiate(popup, position, Quaternion.identity);
            
            //ポップアップのテキスト書き換え
            pnlCreateDxfEnd.GetComponent<ManagerPopUpPanel>().setMsgText(msg);
            pnlCreateDxfEnd.GetComponent<ManagerPopUpPanel>().setTitleText(title);
            // SetParent with worldPositionStays false keeps the prefab's local layout when it is
            // placed under this panel.
            pnlCreateDxfEnd.gameObject.transform.SetParent(this.gameObject.transform, false);
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// ファイルを作成ボタンを押したとき
    /// </summary>
    public void OnClickCreateDxfFile()
    {
        try
        {
            // 0 means a writer is open for the chosen path. 1 means the save dialog gave no path.
            var result = PrepareStreamWriter();
            switch (result)
            {
                case 0:

                    //線図名を取得
                    mDiagramName = mInptSpringDiagram.text;
                    // The flag comes from the last DeliveryData call. Both branches write through
                    // the same open writer and share the same success and failure handling.
                    if (mIsCoilSpring)
                    {
                        //コイルスプリング.

                        SpringDiagramCreator Creator = new SpringDiagramCreator();
                        //値をセット
                        Creator.SetParameter(mDicDxfValue, mIsCalcAll, mSpringAmount, mDiagramName);
                        //DXFファイル作成
                        if (Creator.CreateDXF(mStreamWriter))
                        {
                            //成功したら、ボタン無効化
                            CreateDxfSuccess();
                        }
                        else
                        {
                            //失敗したらポップアップ
                            CreateDxfFail();
                        }
                    }
                    else
                    {
                        //ガスばね
                        SpringDiagramCreatorGAS Creator = new SpringDiagramCreatorGAS();
                        //値をセット
                        Creator.SetParameter(mDicDxfValue, mSpringAmount, mDiagramName);
                        //DXFファイル作成 
                        if (Creator.CreateDXF(mStreamWriter))
                        {
                            //成功したら、ボタン無効化
                            CreateDxfSuccess();
                        }
                        else
                        {
                            //失敗したらポップアップ
                            CreateDxfFail();
                        }
                    }
                    // Reached after both the success and the failure branch, so the file is closed
                    // even when the creator returns false.
                    mStreamWriter.Close();
                    mStreamWriter.Dispose();
                    mStreamWriter = null;
                    break;
                case 1:
                    //何も制御しない
                    break;
            }
            
        }
        catch (Exception e)
        {
            // Covers exceptions from the dialog, from opening the writer and from the creators.
            // Closing here keeps the file from staying open into the next click.
            StringValueContainer.SaveErrorMsg(e);
            //エラー処理
            if (mStreamWriter != null)
            {
                mStreamWriter.Close();
                mStreamWriter.Dispose();
                mStreamWriter = null;
            }
        }
    }
    /// <summary>
    /// DXFファイル作成成功時の処理
    /// </summary>
    private void CreateDxfSuccess()
    {
        try
        {
            // Disabling the button stops the same panel from writing the diagram again. The
            // message shows the saved path.
            mBtnCreateDxf.interactable = false;
            ShowPopUp("スプリング線図を\n" + mFilePath + " \nに保存しました", "ファイル作成完了");
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// DXFファイルを作成失敗時の処理
    /// </summary>
    private void CreateDxfFail()
    {
        try
        {
            ShowPopUp("DXFファイル作成中にエラーが発生しました", "ファイル作成エラー");
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// コイルの線図作成用のデータ引き渡し用関数
    /// </summary>
    /// <param name="dicValue">DXFの数値0~19</param>
    /// <param name="hIsCalcAll">全長で計算正しい:true</param>
    /// <param name="springAmount">スプリングの本数</param>
    /// <param name="hIsCoilSp">コイルスプリング正しい:true</param>
    public void DeliveryData(Dictionary<string, string> dicValue, bool hIsCalcAll, int springAmount, bool hIsCoilSp)
    {
        // Only stores the references and flags. Nothing is generated until OnClickCreateDxfFile
        // runs. The dictionary is held by reference, so the caller's later changes to it are seen
        // when the file is created.
        try
        {
            //リストの初期化
            mDicDxfValue = null;
            //値をセット
            mDicDxfValue = dicValue;
            mIsCalcAll = hIsCalcAll;
            mIsCoilSpring = hIsCoilSp;
            mSpringAmount = springAmount;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// ガスばねの線図作成用のデータ引き渡し用関数
    /// </summary>
    /// <param name="dicValue">DXFの数値0~19</param>
    /// <param name="springAmount">スプリングの本数</param>
    /// <param name="hIsCoilSp">コイルスプリング正しい:true</param>
    public void DeliveryData(Dictionary<string, string> dicValue, int springAmount, bool hIsCoilSp)
    {
        // Gas spring overload: mIsCalcAll keeps its earlier value, since only the coil creator
        // reads it.
        try
        {
            //リストの初期化
            mDicDxfValue = null;
            //値をセット
            mDicDxfValue = dicValue;
            mIsCoilSpring = hIsCoilSp;
            mSpringAmount = springAmount;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// 表示テキストを設定
    /// </summary>
    /// <param name="msg"></param>
    public void SetMsgText(string msg)
    {
        try
        {
            mTxtMsg.text = msg;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// タイトルを設定
    /// </summary>
    /// <param name="title"></param>
    public void SetTitleText(string title)
    {
        try
        {
            mTxtTitle.text = title;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// UIの見えるみえないを設定
    /// </summary>
    /// <param name="val"></param>
    public void SetUIConditions(bool val)
    {
        try
        {
            // Only true changes anything. False leaves the input field and the button in their
            // current state.
            if (val)
            {
                //スプリング線図名
                mInptSpringDiagram.gameObject.SetActive(true);
                //線図入力ボタン
                mBtnCreateDxf.gameObject.SetActive(true);
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// メッセージパネルを消去する。
    /// </summary>
    public void CloseWindow()
    {
        // Destroying the panel object also removes any popups that ShowPopUp placed under it.
        try
        {
            //ボタンを押されたら自分自信を消す
            Destroy(this.gameObject);
        }
        catch(Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// メールアプリを開く
    /// </summary>
    public void OpenMailer()
    {
        try
        {
            // Reads the address that ManagerSettingPanel.OnEndMailAddressInput saved under the
            // same key. It is empty if nothing was saved.
            var address = PlayerPrefs.GetString("SendToMailAdress", "");
            // The subject and body come from the panel's current title and message text. mFilePath
            // is empty unless a DXF path was chosen.
            Mail(address, mTxtTitle.text, mTxtMsg.text, mFilePath);
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
    /// <summary>
    /// 添付ファイルのあるメール送信
    /// </summary>
    /// <param name="mailTo"></param>
    /// <param name="subject"></param>
    /// <param name="body"></param>
    /// <param name="filePath"></param>
    public static void SendWithImage(string mailTo, string subject, string body, string filePath)
    {
        // Forwards its arguments to Mail unchanged.
        Mail(mailTo, subject, body, filePath);
    }
    /// <summary>
    /// メール送信
    /// </summary>
    public static void Mail(string toAddress, string title, string message, string filePath)
    {
        try
        {
            AndroidJavaClass androMailer = new AndroidJavaClass("biz.dorlavia.andromailer.AndroMailBoot");//javaスクリプトの置き場所


            //namespace部分
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // The current activity from UnityPlayer serves as the Android context for the Java
            // call.
            AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");

            // The title, message and path are percent-encoded for the Java side. The address is
            // passed as given.
            message = Uri.EscapeDataString(message);
            title = Uri.EscapeDataString(title);
            filePath = Uri.EscapeDataString(filePath);

            // The Java mailer is started through runOnUiThread, so it runs on the activity's UI
            // thread and not on Unity's thread.
            context.Call(
                "runOnUiThread",
                new AndroidJavaRunnable(
                    () => androMailer.CallStatic("callMailer", context, toAddress, title, message, filePath)
                )
            );

        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

}
