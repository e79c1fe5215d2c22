/*
 * Computes gas spring figures from UI input fields and shows them in text labels. Each input
 * handler re-reads the fields and then calls CalcSetPressure, CalcSpringRate and
 * CalcTotalPressure. The rate step must run before the total step, because the total uses the
 * spring rate, initial pressure, used stroke and spring count cached in private fields. Any
 * failure in a step goes to StringValueContainer.SaveErrorMsg and is not passed on.
 * ShowCalculateResult validates all fields, then opens a message window with a summary and hands
 * the raw values to ManagerMessagePanel, and ClearAllValue resets fields, labels and cached values
 * to their start state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerCalculatingGas : MonoBehaviour
{
    // InputField初期値
    const string NONE_VALUE = "---";
    // 改行コード
    const string NEW_LINE_CODE = "\n";
    // 合計ガス圧
    float mTotalPressure = 0;
    [Header("ガススプリングの初圧")]
    public InputField inptGasInitPress;
    [Header("ガススプリングの終圧")]
    public InputField inptGasEndPress;
    [Header("ガススプリングの全長")]
    public InputField inptGasSpLength;
    [Header("ガススプリングのストローク量")]
    public InputField inptGasSpStroke;
    [Header("実際に使用するストローク量")]
    public InputField inptUsageStroke;
    [Header("クリアランス")]
    public InputField inptClearance;
    [Header("規格名")]
    public InputField inptSpecNo;
    [Header("ガススプリング使用本数のInputField")]
    public InputField inptGasSpAmount;

    [Header("テキスト 初圧の表示用")]
    public Text txtIniPress;
    [Header("入力値から計算したばね定数")]
    public Text txtSpringRate;
    [Header("テキスト 実ストロークの表示用")]
    public Text txtUsageStroke;
    [Header("テキスト 使用本数の表示用")]
    public Text txtGasSpAmount;
    [Header("テキスト 合計設置圧力の表示用")]
    public Text txtTotalSetPressure;
    [Header("テキスト 合計圧縮圧力の表示用")]
    public Text txtTotalPressure;
    [Header("テキスト 合計設置圧力の表示用2")]
    public Text txtTotalSetPressure2;
    [Header("テキスト 合計圧縮圧力の表示用2")]
    public Text txtTotalPressure2;
    [Header("ボタン DXF作成")]
    public Button btnShowResult;

    [Header("開発・デバッグ用テキスト")]
    public Text txtDebugText;

    // 以下計算用の値
    float mInitPress = 0;
    float mEndPress = 0;
    float mStroke = 0;
    float mUsageStroke = 0;
    float mSpringRate = 0;
    /// <summary>
    /// Spring count starts at 1, and ChangeGasSpUsage never stores a value below 1.
    /// </summary>
    int mGasSpAmount = 1;

    //----------
    //  初圧の入力欄が変更された時
    //  @param string inptValue : 入力欄の値
    //  @return void
    //----------
    public void ChangeInputGasInitPress(string inptValue)
    {
        try
        {
            // Mirrors the raw text before any parsing, so the label shows even input that later
            // fails to parse.
            txtIniPress.text = inptValue;
            // Set pressure needs only the initial pressure and the count; the rate must be
            // recomputed before the total because the total reads mInitPress and mSpringRate.
            CalcSetPressure();
            CalcSpringRate();
            CalcTotalPressure();
        }
        catch(Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  終圧の入力欄が変更された時
    //  @param string inptValue : 入力欄の値
    //  @return void
    //----------
    public void ChangeInputGasEndPress(string inptValue)
    {
        try
        {
            // The changed value reaches the calculation because CalcSpringRate re-reads every
            // pressure and stroke field itself.
            CalcSpringRate();
            CalcTotalPressure();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  ストロークの入力欄が変更された時
    //  @return void
    //----------
    public void ChangeInputStroke()
    {
        try
        {
            CalcSpringRate();
            CalcTotalPressure();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  実ストロークの入力欄が変更されたとき
    //  @param string inptValue : 入力欄の値
    //  @return void
    //----------
    public void ChangeInputUsageStroke(string inptValue)
    {
        try
        {
            txtUsageStroke.text = inptValue;
            // An emptied field counts as zero used stroke; non-numeric text throws in float.Parse,
            // so mUsageStroke keeps its old value and neither recalculation runs.
            if(inptValue == string.Empty)
            {
                mUsageStroke = 0;
            }
            else
            {
                mUsageStroke = float.Parse(inptValue);
            }
            CalcSpringRate();
            CalcTotalPressure();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  全長の入力欄が変更された時
    //  @return void
    //----------
    public void ChangeInputGasSpLength()
    {
        try
        {
            CalcSpringRate();
            CalcTotalPressure();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  使用本数の入力欄が変更された時
    //  @return void
    //----------
    public void ChangeGasSpUsage()
    {
        try
        {
            var inptGasSpAmnt = inptGasSpAmount.text;
            // An empty or non-positive count falls back to "1", so "0" or "-3" become 1 in both
            // the cache and the label; non-numeric text throws here and leaves mGasSpAmount
            // unchanged.
            if (inptGasSpAmnt == string.Empty || int.Parse(inptGasSpAmnt) <= 0)
            {
                inptGasSpAmnt = "1";
            }
            mGasSpAmount = int.Parse(inptGasSpAmnt);

            txtGasSpAmount.text = inptGasSpAmnt;

            // The count affects set and total pressure but not the spring rate, so CalcSpringRate
            // is not called.
            CalcSetPressure();
            CalcTotalPressure();
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  合計ガス圧を表示するための値をセットする
    //  ※計算前の設置圧表示用
    //  @return void
    //----------
    void CalcSetPressure()
    {
        try
        {
            // Parses the field text directly rather than using mInitPress, so the set pressure
            // updates even before the other rate inputs are filled in; an empty field leaves the
            // previous display untouched.
            var initPress = inptGasInitPress.text;
            if(initPress != string.Empty)
            {
                if (mGasSpAmount > 0)
                {
                    // Example: an initial pressure of 150 with 4 springs shows 600 in both labels.
                    float totalSetPress = float.Parse(initPress) * mGasSpAmount;

                    txtTotalSetPressure.text = totalSetPress.ToString();
                    txtTotalSetPressure2.text = totalSetPress.ToString();
                }
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  合計ガス圧を表示するための値をセットする
    //  ※計算後の圧縮圧表示用
    //  @return void
    //----------
    void CalcTotalPressure()
    {
        try
        {
            // A zero rate means the inputs were incomplete or the rate rounded to zero, so both
            // labels show the placeholder; a negative rate still produces a total.
            if (mSpringRate != 0)
            {
                // With an empty used-stroke field the previous total stays on screen; it is
                // neither recomputed nor cleared.
                if (inptUsageStroke.text != string.Empty)
                {
                    // Example: initial 100, rate 2, used stroke 30 and 2 springs give (100 + 2 ×
                    // 30) × 2 = 320.
                    mTotalPressure = (mInitPress + mSpringRate * mUsageStroke) * mGasSpAmount;

                    txtTotalPressure.text = mTotalPressure.ToString();
                    txtTotalPressure2.text = mTotalPressure.ToString();
                }
            }
            else
            {
                txtTotalPressure.text = NONE_VALUE;
                txtTotalPressure2.text = NONE_VALUE;
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  ばね定数を求める
    //  @return void
    //----------
    void CalcSpringRate()
    {
        try
        {
            var gasInitPress = inptGasInitPress.text;
            var gasEndPress = inptGasEndPress.text;
            var gasSpStroke = inptGasSpStroke.text;
            var gasSpLength = inptGasSpLength.text;
            // All four fields must be non-empty, although only three enter the formula; if any is
            // empty the rate resets to zero, so the total shows the placeholder.
            if (gasInitPress != string.Empty && gasEndPress != string.Empty
                && gasSpStroke != string.Empty && gasSpLength != string.Empty)
            {
                mInitPress = float.Parse(gasInitPress);
                mEndPress = float.Parse(gasEndPress);
                mStroke = float.Parse(gasSpStroke);
                mSpringRate = 0;

                // The rate is the pressure rise per unit of stroke: initial 100, end 200 and
                // stroke 50 give 2; initial 100, end 150 and stroke 30 give 1.666…, which rounds
                // to 1.67.
                mSpringRate = (mEndPress - mInitPress) / mStroke;
                mSpringRate = Round(mSpringRate, -2);

                // A rate that rounds to zero is shown as the placeholder, and since mSpringRate is
                // then zero the total is cleared as well.
                if (mSpringRate == 0)
                {
                    txtSpringRate.text = NONE_VALUE;
                }
                else
                {
                    txtSpringRate.text = mSpringRate.ToString();
                    // Reached only for a non-zero rate, so red marks a negative rate, where the
                    // end pressure is below the initial pressure.
                    if (mSpringRate <= 0)
                    {
                        txtSpringRate.color = Color.red;
                    }
                    else
                    {
                        txtSpringRate.color = Color.white;
                    }
                }
            }
            else
            {
                mSpringRate = 0;
                txtSpringRate.text = NONE_VALUE;
            }
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Rounds to two decimals by scaling by 100, rounding to the nearest integer and dividing back,
    /// so 1.666 becomes 167 and then 1.67; returns -9999 if anything throws.
    /// </summary>
    float Round(float tgtVal, int place)
    {
        try
        {
            return (Mathf.RoundToInt(tgtVal * 100.0f) / 100.0f);
        }

        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
            return -9999;
        }
    }

    public void ShowCalculateResult()
    {
        try
        {
            // CheckInputValues shows its own message window when it fails, so nothing more is done
            // here.
            if (CheckInputValues())
            {
                var msgText = string.Empty;

                // An empty spec number appears as asterisks on the summary's first line.
                if (inptSpecNo.text == string.Empty)
                {
                    msgText += "****" + NEW_LINE_CODE;
                }
                else
                {
                    msgText += inptSpecNo.text + NEW_LINE_CODE;
                }

                msgText += "L = " + inptGasSpLength.text + "mm" + NEW_LINE_CODE;
                // Spring rate and total come from the labels, so the summary shows whatever the
                // last recalculation displayed, including the placeholder.
                msgText += "kg/mm = " + txtSpringRate.text + NEW_LINE_CODE;
                msgText += "ストローク = " + inptGasSpStroke.text + NEW_LINE_CODE;
                msgText += "実ストローク = " + inptUsageStroke.text + NEW_LINE_CODE;
                msgText += "クリアランス = " + inptClearance.text + "mm" + NEW_LINE_CODE;
                msgText += NEW_LINE_CODE;
                msgText += "---------- SPタワミ ---------" + NEW_LINE_CODE;
                msgText += "初圧 = " + inptGasInitPress.text + "kg" + NEW_LINE_CODE;
                msgText += "終圧 = " + inptGasEndPress.text + "kg" + NEW_LINE_CODE;
                msgText += NEW_LINE_CODE;
                msgText += "---------- kg ---------" + NEW_LINE_CODE;
                msgText += "初圧(" + txtIniPress.text + "kg) + (ばね定数(" + txtSpringRate.text + "kg/mm) x 実ストローク(" + inptUsageStroke.text + "mm)) x " + txtGasSpAmount.text + "本 = " + txtTotalPressure.text + "kg" + NEW_LINE_CODE;
                msgText += NEW_LINE_CODE;

                // Passing true makes ShowMessagePanel also hand the raw values over to the window.
                ShowMessagePanel(msgText, "計算結果", true);
            }
        }
        catch (Exception e)
        {
            // The full exception text goes to the debug label, and the user also gets a generic
            // error window and the error is logged.
            txtDebugText.text = e.ToString();
            ShowMessagePanel("計算できませんでした", "エラー", false);
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    bool CheckInputValues()
    {
        try
        {
            // Gathers every empty required field into one message before any range check, so the
            // user sees all missing items at once; spec number and spring count are not required.
            var msgText = "下記項目を入力してください" + NEW_LINE_CODE + NEW_LINE_CODE;
            var noInputCnt = 0;
            if (inptGasInitPress.text == string.Empty)
            {
                msgText += "・初圧" + NEW_LINE_CODE;
                noInputCnt++;
            }
            if (inptGasEndPress.text == string.Empty)
            {
                msgText += "・終圧" + NEW_LINE_CODE;
                noInputCnt++;
            }
            if (inptGasSpLength.text == string.Empty)
            {
                msgText += "・全長" + NEW_LINE_CODE;
                noInputCnt++;
            }
            if (inptGasSpStroke.text == string.Empty)
            {
                msgText += "・ストローク" + NEW_LINE_CODE;
                noInputCnt++;
            }
            if (inptUsageStroke.text == string.Empty)
            {
                msgText += "・実ストローク" + NEW_LINE_CODE;
                noInputCnt++;
            }
            if (inptClearance.text == string.Empty)
            {
                msgText += "・クリアランス" + NEW_LINE_CODE;
                noInputCnt++;
            }

            if (noInputCnt > 0)
            {
                ShowMessagePanel(msgText, "未入力の項目があります", false);
                return false;
            }
            // Range checks run in order and stop at the first failure: initial ≤ end pressure,
            // stroke ≤ length, used stroke ≤ length, used stroke ≤ stroke; equal values pass
            // because each test is strict.
            if (float.Parse(inptGasInitPress.text) > float.Parse(inptGasEndPress.text))
            {
                ShowMessagePanel("初圧が終圧を超えています。" + NEW_LINE_CODE
                                                + NEW_LINE_CODE + "初圧は終圧より小さい値を設定してください"
                                                + NEW_LINE_CODE + NEW_LINE_CODE + "[現在の終圧 ---> " + inptGasEndPress.text + " kg]"
                                                , "入力値エラー", false);
                return false;
            }
            if (float.Parse(inptGasSpStroke.text) > float.Parse(inptGasSpLength.text))
            {
                ShowMessagePanel("最大ストロークが全長を超えています。" + NEW_LINE_CODE
                                                + NEW_LINE_CODE + "最大ストロークは全長より小さい値を設定してください"
                                                + NEW_LINE_CODE + NEW_LINE_CODE + "[現在の全長 ---> "+ inptGasSpLength.text + " mm]"
                                                , "入力値エラー", false);
                return false;
            }
            if (float.Parse(inptUsageStroke.text) > float.Parse(inptGasSpLength.text))
            {
                ShowMessagePanel("実ストロークが全長を超えています。" + NEW_LINE_CODE
                                                + NEW_LINE_CODE + "実ストロークは全長より小さい値を設定してください"
                                                + NEW_LINE_CODE + NEW_LINE_CODE + "[現在の全長 ---> " + inptGasSpLength.text + " mm]"
                                                , "入力値エラー", false);
                return false;
            }
            if (float.Parse(inptUsageStroke.text) > float.Parse(inptGasSpStroke.text))
            {
                ShowMessagePanel("実ストロークが最大ストロークを超えています。" + NEW_LINE_CODE
                                                + NEW_LINE_CODE + "実ストロークは最大ストロークより小さい値を設定してください"
                                                + NEW_LINE_CODE + NEW_LINE_CODE + "[現在のストローク ---> " + inptGasSpStroke.text + " mm]"
                                                , "入力値エラー", false);
                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            // Non-numeric text makes float.Parse throw, so validation fails with only a log entry
            // and no message window.
            StringValueContainer.SaveErrorMsg(e);
            return false;
        }
    }

    void ShowMessagePanel(string msgText, string title, bool isDxf)
    {
        try
        {
            // Expects a GameObject named "Canvas" and a prefab at the Resources path
            // Prefabs/pnlMessageWindow carrying a ManagerMessagePanel; if either is missing, the
            // call throws and the error is only logged.
            var cnvs = GameObject.Find("Canvas").GetComponent<Canvas>();
            var prfObj = (GameObject)Resources.Load("Prefabs/pnlMessageWindow");

            var msgWndPos = new Vector3(0f, 0f, 0f);
            var msgWndObj = Instantiate(prfObj, msgWndPos, Quaternion.identity);

            var mmp = msgWndObj.GetComponent<ManagerMessagePanel>();
            mmp.SetMsgText(msgText);
            mmp.SetTitleText(title);
            mmp.SetUIConditions(isDxf);

            if (isDxf)
            {
                // Each fixed key is added once to a new dictionary, so Add never meets a
                // duplicate; the values are the raw field and label texts.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("Clearance", inptClearance.text); // クリアランス
                dic.Add("UsageStroke", inptUsageStroke.text);
                dic.Add("InitGasPress", inptGasInitPress.text);
                dic.Add("EndGasPress", inptGasEndPress.text);
                dic.Add("GasSpStroke", inptGasSpStroke.text); // ストローク
                dic.Add("GasSpLength", inptGasSpLength.text); // 全長
                dic.Add("CalcTotalPress", txtTotalPressure.text); // 計算圧力
                dic.Add("GasSpecNo", inptSpecNo.text);
                dic.Add("GasSpringRate", txtSpringRate.text); // ばね定数
                var inptGasSpAmnt = inptGasSpAmount.text;
                // Repeats the count rule of ChangeGasSpUsage, so the window never receives a count
                // below 1.
                if (inptGasSpAmnt == string.Empty || int.Parse(inptGasSpAmnt) <= 0)
                {
                    inptGasSpAmnt = "1";
                }
                var gasSpAmount = int.Parse(inptGasSpAmnt);
                mmp.DeliveryData(dic, gasSpAmount ,false);
            }

            // With worldPositionStays false, the window takes its layout from the canvas instead
            // of keeping its instantiated world position.
            msgWndObj.transform.SetParent(cnvs.gameObject.transform, false);
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    //----------
    //  入力値を全てクリアして、初期状態に戻す
    //  戻り値なし
    //----------
    public void ClearAllValue()
    {
        try
        {
            // テキスト表示（ガス）
            inptGasInitPress.text = string.Empty;
            inptGasEndPress.text = string.Empty;
            inptGasSpLength.text = string.Empty;
            inptGasSpStroke.text = string.Empty;
            inptUsageStroke.text = string.Empty;
            // Clearance starts at 2 and the count at 1, so these two fields are filled rather than
            // empty after a reset.
            inptClearance.text = "2";
            inptSpecNo.text = string.Empty;
            inptGasSpAmount.text = "1";
            txtUsageStroke.text = NONE_VALUE;
            txtIniPress.text = NONE_VALUE;
            txtSpringRate.text = NONE_VALUE;
            txtTotalSetPressure.text = NONE_VALUE;
            txtTotalSetPressure2.text = NONE_VALUE;
            txtTotalPressure.text = NONE_VALUE;
            txtTotalPressure2.text = NONE_VALUE;

            // 各値初期化
            mTotalPressure = 0;
            mInitPress = 0;
            mEndPress = 0;
            mStroke = 0;
            mUsageStroke = 0;
            mSpringRate = 0;
            mGasSpAmount = 1;
        }
        catch (Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
}
