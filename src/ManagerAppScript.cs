/*
 * Drives a four-column cascading picker for choosing a coil spring spec: wire type, then spring
 * type, outer diameter and length, where each choice refills the next column from SQLite tables
 * and the last choice loads one spec row into the on-screen texts and the static
 * SpecDetailContainer and ManagerCalculating values. Touch handlers only raise flags; Update waits
 * until the touched column's scroll velocity reaches zero, then runs that column's Decision method
 * and clears the pressure and stroke inputs. The selected* fields carry each choice forward, and
 * the spring type string serves both as the table name and as the prefix of the spec number. Each
 * method catches its own exceptions and passes them to StringValueContainer.SaveErrorMsg.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Windows.Forms;

public class ManagerAppScript : MonoBehaviour
{
    [Header("線種選択のPicker")]
    public Picker.StringPicker wireTypePicker;
    [Header("スプリング種類選択のPicker")]
    public Picker.StringPicker springTypePicker;
    [Header("外径選択のPicker")]
    public Picker.StringPicker diameterPicker;
    [Header("長さ選択のPicker")]
    public Picker.StringPicker lengthPicker;
    [Header("線種選択のPickerのColumn")]
    public Picker.PickerScrollRect wireTypePickerScrollRect;
    [Header("スプリング種類選択のPickerのColumn")]
    public Picker.PickerScrollRect springTypePickerScrollRect;
    [Header("外径選択のPickerのColumn")]
    public Picker.PickerScrollRect diameterPickerScrollRect;
    [Header("長さ選択のPickerのColumn")]
    public Picker.PickerScrollRect lengthPickerScrollRect;
    [Header("線種選択のPickerのContent")]
    public GameObject wireTypePickerContent;
    [Header("スプリング種類選択のPickerのContent")]
    public GameObject springTypePickerContent;
    [Header("外径選択のPickerのContent")]
    public GameObject diameterPickerContent;
    [Header("長さ選択のPickerのContent")]
    public GameObject lengthPickerContent;
    [Header("トグル 使用回数100万回")]
    public Toggle tgl100;
    [Header("トグル 使用回数50万回")]
    public Toggle tgl50;
    [Header("トグル 使用回数30万回")]
    public Toggle tgl30;
    [Header("テキスト 圧縮長（圧力計算画面）")]
    public Text compLength;
    [Header("テキスト 規格番号（圧力計算画面）")]
    public Text txtSpecNoCalc;
    [Header("Image コイルスプリングの画像")]
    public Image imgCoilSpImg;

    /// <summary>
    /// Set by the Picker*Select handlers and cleared by Update once the matching column stops
    /// scrolling, so each flag triggers a single Decision call per touch.
    /// </summary>
    private bool isSpringTypePickerChange;
    private bool isDiameterPickerChange;
    private bool isLengthPickerChange;

    [Header("開発・デバッグ用テキスト")]
    public Text txtDebugText;
    [Header("最大タワミ量表示テキスト")]
    public Text txtMaxDeflection;
    [Header("圧力計算画面の初圧入力欄")]
    public InputField inptPressure;
    [Header("圧力計算画面のストローク入力欄")]
    public InputField inptStroke;
    [Header("選定した規格の仕様を表示するテキスト群")]
    public Text[] txtSpecs;
    /// <summary>
    /// Static, so the connection is shared by every instance; it stays null until ConnectToDB
    /// succeeds and is reset on quit.
    /// </summary>
    static public SqliteDatabase mSqlDB;
    private const string DB_NAME = "DTSP_nonepass.sqlite";
    
    void Start()
    {
        try {
            //初起動の判定
            if (PlayerPrefs.GetInt("firstBoot",1) == 1) {
                //イントロパネルを出す
                Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
                // If the prefab is not found, Instantiate fails, and the catch below swallows that
                // error together with the DB connection and the picker setup that follow.
                GameObject prefab = (GameObject)Resources.Load("Prefabs/pnlGreeting");
                Vector3 pos = new Vector3(0f, 0f, 0f);
                
                GameObject pnlGreeting = Instantiate(prefab, pos, Quaternion.identity);
                // Passing false keeps the prefab's local position and scale relative to the canvas
                // rather than its world placement.
                pnlGreeting.transform.SetParent(canvas.gameObject.transform, false);
            }

            //mSqlDBの作成準備と接続
            ConnectToDB();
            //Pickerのプロパティにスクロールレクトのスクリプトを登録
            wireTypePicker.GetPickerScrollRect(1);
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //選択した項目のテキストによって、動的に種類のPickerの項目を変更する
    public void PickerSelectWireType(GameObject go) {
        try {
            string currentText = go.GetComponent<Text>().text;
            // Matching is done on the literal item text; any other text changes neither
            // selectedWireType nor the spring type column.
            if (currentText == "丸線") {
                selectedWireType = "丸線";
                //種類のPickerの項目をクリア
                RemoveItemFromPicker(2);
                //種類のPickerに丸線用の項目を追加
                AddItemToPicker(WireTypeEntity.roundSpringType, 2);

                //使用回数の選択項目
                tgl100.isOn = true;
                tgl50.interactable = false;
                tgl30.interactable = false;
            }
            else if (currentText == "角線") {
                selectedWireType = "角線";
                RemoveItemFromPicker(2);
                // The square wire branch leaves the toggles as they were.
                AddItemToPicker(WireTypeEntity.squareSpringType, 2);
            }

        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //種類のPickerをタッチしたときにフラグを立てる
    public void PickerSelectSpringType(GameObject go) {
        try {
            // The go argument is ignored; the real reading of the selected item waits for Update,
            // after scrolling stops.
            isSpringTypePickerChange = true;
        }
        catch (Exception ex) {
            // Unlike the other handlers, this one also writes a timestamped error to the debug
            // text.
            string ngTime = DateTime.Now.ToString("yyyy年MM月dd日hh時mm分ss秒");
            txtDebugText.text = ngTime + ex.ToString();
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //外径のPickerをタッチしたときにフラグを立てる
    public void PickerSelectDiameter(GameObject go) {
        try {
            isDiameterPickerChange = true;
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //長さのPickerをタッチしたときにフラグを立てる
    public void PickerSelectLength(GameObject go) {
        try {
            isLengthPickerChange = true;
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    /// <summary>
    /// Runs after every column change, so initial pressure and stroke entries never stay attached
    /// to a newly chosen spec.
    /// </summary>
    void clearInputInitialPressPlusStroke() {
        try {
            //圧力計算のページの入力欄をクリアする
            //（初圧入力欄とストローク入力欄）
            inptPressure.text = String.Empty;
            inptStroke.text = String.Empty;
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    void Update()
    {
        try {
            //フラグが立っているならスクロール値を取得し、それに応じた動作を行う
            //動作完了後フラグを戻しておく
            //スクロールの速度が0になるまでUpdate関数を待機
            if (isSpringTypePickerChange) {
                // The check is for an exact zero. While the column still drifts, the flag stays
                // set and the test repeats each frame. The flag is cleared before the Decision
                // call, so an exception inside it cannot cause a retry every frame.
                if (springTypePickerScrollRect.velocity.magnitude == 0f) {
                    isSpringTypePickerChange = false;
                    SpringTypeDecision();

                    //圧力計算のページの入力欄をクリアする
                    //（初圧入力欄とストローク入力欄）
                    clearInputInitialPressPlusStroke();
                }
            }
            // The three checks are independent, so several can fire in one frame, always in the
            // order spring type, diameter, length.
            if (isDiameterPickerChange) {
                if (diameterPickerScrollRect.velocity.magnitude == 0f) {
                    isDiameterPickerChange = false;
                    DiameterDecision();
                    clearInputInitialPressPlusStroke();
                }
            }
            if (isLengthPickerChange) {
                if (lengthPickerScrollRect.velocity.magnitude == 0f) {
                    isLengthPickerChange = false;
                    SpringLengthDecision();
                    clearInputInitialPressPlusStroke();
                }
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //線種のPickerにて選択した値により
    //スプリング種類のPickerの中身を変更する
    void WireTypeDecision() {
        // Reads the picker's current selected item rather than a handler argument. It refills the
        // spring type column as PickerSelectWireType does, but it changes neither selectedWireType
        // nor the toggles.
        try {
            //Pickerの中から選択された項目のTextを取得
            string currentText = wireTypePicker.GetSelectedItem().GetComponent<Text>().text;
            if (currentText == "丸線") {
                //種類のPickerを削除しなおし、丸線専用の種類を入れておく
                RemoveItemFromPicker(2);
                AddItemToPicker(WireTypeEntity.roundSpringType, 2);
            }
            else if (currentText == "角線") {
                RemoveItemFromPicker(2);
                AddItemToPicker(WireTypeEntity.squareSpringType, 2);
            }

        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //スプリング種類のPickerにて選択した値により
    //寸法のPickerの中身を変更する
    void SpringTypeDecision() {
        try {
            //Pickerの中から選択された項目のTextを取得
            string currentText = springTypePicker.GetSelectedItem().GetComponent<Text>().text;
            // Stored before the query because DiameterDecision and SpringSpecQuery later use it as
            // the table name.
            selectedSpringType = currentText;
            
            //選択されたスプリング記号ごとに使用回数の選択肢を変更する
            SpUsageToggleCtrl(currentText);

            //SQLiteを使って種類に応じた寸法のデータを取ってきてPickerに登録
            if (mSqlDB != null) {
                //外径のPickerを削除しなおす
                RemoveItemFromPicker(3);

                // The spring type text is the table name, so each type has its own table. For
                // example, SWY gives "select distinct D1 from SWY".
                string sql = "select distinct D1 from " + currentText;
                DataTable dt = mSqlDB.ExecuteQuery(sql);

                List<string> strList = new List<string>();
                // The rows are added in the order the query returns them, as the string form of
                // each D1 value.
                foreach (DataRow row in dt.Rows) {                    
                    strList.Add(row["D1"].ToString());
                }
                AddItemToPicker(strList, 3);
            }
            else {
                // Without a connection the diameter column is not cleared, so its old items stay.
                txtDebugText.text = "DBに接続できていません";
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    /// <summary>
    /// Maps a spring type code to which usage toggles are enabled, the default usage count and a
    /// per-type tint for the coil image. SWY, SWU, SWR and SWS default to 100 with 30 allowed and
    /// 50 locked. SWC, SWF, SWL, SWM, SWH, SWB, SWG, SWZ and SWV default to 50 with 50 and 30
    /// allowed. SWX allows only 100.
    /// </summary>
    void SpUsageToggleCtrl(string selectedSpType) {
        try {
            if (selectedSpType == "SWY") {
                tgl50.interactable = false;
                tgl30.interactable = true;
                tgl100.isOn = true;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(197f / 255f, 1f, 199f / 255f);
            }
            else if (selectedSpType == "SWU") {
                tgl50.interactable = false;
                tgl30.interactable = true;
                tgl100.isOn = true;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(147f / 255f, 239f / 255f, 253f / 255f);
            }
            else if (selectedSpType == "SWR") {
                tgl50.interactable = false;
                tgl30.interactable = true;
                tgl100.isOn = true;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(255f / 255f, 254f / 255f, 225f / 255f);
            }
            else if (selectedSpType == "SWS") {
                tgl50.interactable = false;
                tgl30.interactable = true;
                tgl100.isOn = true;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(255f / 255f, 206f / 255f, 110f / 255f);
            }
            else if (selectedSpType == "SWC") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(205f / 255f, 153f / 255f, 1f);
            }
            else if (selectedSpType == "SWF") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(1f, 250f / 255f, 153f / 255f);
            }
            else if (selectedSpType == "SWL") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(95f / 255f, 144f / 255f, 1f);
            }
            else if (selectedSpType == "SWM") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(1f, 74f / 255f, 78f / 255f);
            }
            else if (selectedSpType == "SWH") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(0f, 171f / 255f, 19f / 255f);
            }
            else if (selectedSpType == "SWB") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(169f / 255f, 98f / 255f, 47f / 255f);
            }
            else if (selectedSpType == "SWG") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(80f / 255f, 80f / 255f, 80f / 255f);
            }
            else if (selectedSpType == "SWZ") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(1f, 223f / 255f, 148f / 255f);
            }
            else if (selectedSpType == "SWV") {
                tgl50.interactable = true;
                tgl30.interactable = true;
                tgl50.isOn = true;
                ManagerCalculating.springUsageCount = 50;
                imgCoilSpImg.color = new Color(210f / 255f, 9f / 255f, 85f / 255f);
            }
            else if (selectedSpType == "SWX") {
                tgl100.isOn = true;
                tgl50.interactable = false;
                tgl30.interactable = false;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
            }
            else {
                // For an unlisted code the count is set to 100, but tgl100 is not switched on, so
                // the toggle shown can differ from the stored count.
                tgl50.interactable = false;
                tgl30.interactable = false;
                ManagerCalculating.springUsageCount = 100;
                imgCoilSpImg.color = new Color(179f / 255f, 179f / 255f, 179f / 255f);
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //外径のPickerにて選択した値により
    //長さのPickerの中身を変更する
    void DiameterDecision() {
        try {
            //Pickerの中から選択された項目のTextを取得
            string currentText = diameterPicker.GetSelectedItem().GetComponent<Text>().text;
            // Stored for the length query below and for building the spec number in
            // SpringSpecQuery.
            selectedDiameter = currentText;

            //SQLiteを使って外径に応じた長さのデータを取ってきてPickerに登録
            if (mSqlDB != null) {
                //長さのPickerを削除しなおす
                RemoveItemFromPicker(4);

                // The diameter text goes into the where clause without quotes, so D1 is compared
                // as a number. For example, SWY and 3 give "select distinct L from SWY where D1 =
                // 3".
                string sql = "select distinct L from " + selectedSpringType + " where D1 = " + selectedDiameter;
                DataTable dt = mSqlDB.ExecuteQuery(sql);

                List<string> strList = new List<string>();
                foreach (DataRow row in dt.Rows) {
                    strList.Add(row["L"].ToString());
                }
                AddItemToPicker(strList, 4);
            }
            else {
                txtDebugText.text = "DBに接続できていません";
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //長さのPickerにて選択した値を確定
    void SpringLengthDecision() {
        try {
            //Pickerの中から選択された項目のTextを取得
            string currentText = lengthPicker.GetSelectedItem().GetComponent<Text>().text;
            // Stored before the query because SpringSpecQuery builds the NO key from it.
            selectedLength = currentText;

            //データベースからそれぞれの選択内容の規格寸法のデータを取ってきて、
            //選定した規格を表示しているテキスト群を変更する
            SpringSpecQuery();
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }

    //選択した規格の仕様をデータベースから取得して表示する
    void SpringSpecQuery() {
        try {
            // The key is "<type> <diameter>-<length>" in double quotes. For example, SWY, 3 and 5
            // give NO = "SWY 3-5", so the picker texts must match the stored format exactly.
            string sql = "select NO,D1,d2,L,Lmin,N_mm,kgf_mm,fmm100,fmm50,fmm30 from " + selectedSpringType + " where NO = \"" +
                selectedSpringType + " " + selectedDiameter + "-" + selectedLength + "\"";
            DataTable dt = mSqlDB.ExecuteQuery(sql);

            // If no row matches, nothing on screen or in specDetail changes. If several match, the
            // last row's values remain.
            foreach (DataRow row in dt.Rows) {
                //文字列であることを明示し、Textを変更
                string specNo = (string)row["NO"];
                txtSpecs[0].text = specNo;
                SpecDetailContainer.specDetail.SpecNo = specNo;
                txtSpecNoCalc.text = specNo;

                txtSpecs[1].text = row["D1"].ToString();
                // Each numeric column is shown as its raw text and also parsed into specDetail. A
                // parse failure stops the remaining fields from updating.
                SpecDetailContainer.specDetail.DiameterOutside = float.Parse(row["D1"].ToString());

                txtSpecs[2].text = row["d2"].ToString();
                SpecDetailContainer.specDetail.DiameterInside = float.Parse(row["d2"].ToString());

                txtSpecs[3].text = row["L"].ToString();
                compLength.text = row["L"].ToString();
                SpecDetailContainer.specDetail.SpringLength = float.Parse(row["L"].ToString());

                // Lmin is read only for round wire. For square wire the field shows "---" and
                // specDetail.Lmin keeps whatever value it held before.
                if (selectedWireType == "丸線") {
                    txtSpecs[4].text = row["Lmin"].ToString();
                    SpecDetailContainer.specDetail.Lmin = float.Parse(row["Lmin"].ToString());
                }
                else {
                    txtSpecs[4].text = "---";
                }

                txtSpecs[5].text = row["N_mm"].ToString();
                SpecDetailContainer.specDetail.Nmm = float.Parse(row["N_mm"].ToString());

                txtSpecs[6].text = row["kgf_mm"].ToString();
                SpecDetailContainer.specDetail.Kgfmm = float.Parse(row["kgf_mm"].ToString());

                txtSpecs[7].text = row["fmm100"].ToString();
                // The three max-deflection columns are stored in specDetail as strings, not parsed
                // floats. Only the one chosen by the usage count is parsed below.
                SpecDetailContainer.specDetail.Fmm100 = row["fmm100"].ToString();

                txtSpecs[8].text = row["fmm50"].ToString();
                SpecDetailContainer.specDetail.Fmm50 = row["fmm50"].ToString();

                string fmm30 = row["fmm30"].ToString();
                //fmm30の値が999のときは、30万回のトグルを使用不可にし、文字"---"にする
                if ((selectedSpringType == "SWC" || selectedSpringType == "SWG") && fmm30 == "999") {
                    tgl100.isOn = true;
                    ManagerCalculating.springUsageCount = 100;
                    tgl30.interactable = false;
                    txtSpecs[9].text = "---";
                }
                else {
                    // Round wire keeps tgl30 as it was, while other wire types have it enabled
                    // again when the value is usable.
                    if (selectedWireType != "丸線") {
                        tgl30.interactable = true;
                    }
                    txtSpecs[9].text = fmm30;
                }

                //最大タワミ量更新
                switch (ManagerCalculating.springUsageCount) {
                    case 100:
                        ManagerCalculating.currentMaxDeflection = float.Parse(row["fmm100"].ToString());
                        txtMaxDeflection.text = row["fmm100"].ToString();
                        break;
                    case 50:
                        ManagerCalculating.currentMaxDeflection = float.Parse(row["fmm50"].ToString());
                        txtMaxDeflection.text = row["fmm50"].ToString();
                        break;
                    case 30:
                        ManagerCalculating.currentMaxDeflection = float.Parse(row["fmm30"].ToString());
                        txtMaxDeflection.text = row["fmm30"].ToString();
                        break;
                }

                // The raw fmm30 string is stored even when the display shows "---".
                SpecDetailContainer.specDetail.Fmm30 = fmm30;
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }


    //データベースファイル[Application.dataPath/Resources/Data/]と
    //モバイルデバイスの内部保存領域[Application.persistentDataPath]のパスの違いが原因でmSqlDBがnullのときがある
    //DBファイルが見つかっておらず空のmSqlDBを作ってしまうため
    //ページ移動時に発生するので、処理するページ内でなるべく作成したい
    private void ConnectToDB() {
        try {
            // The constructor takes only the file name and resolves the location itself. An
            // exception here leaves mSqlDB at its previous value.
            mSqlDB = new SqliteDatabase(DB_NAME);
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }


    /// <summary>
    /// Defaults used by the queries until the matching pickers report a selection;
    /// SpringSpecQuery's key is built from these as well.
    /// </summary>
    private string selectedWireType = "丸線";
    private string selectedSpringType = "SWY";
    private string selectedDiameter = "3";
    private string selectedLength = "5";

    //引数で渡したListの中身の項目を追加する
    private void AddItemToPicker(List<string> value, int pickerNum) {
        try {
            Picker.StringPicker picker = null;
            Picker.PickerScrollRect pickerScroll = null;
            GameObject pickerContent = null;

            switch (pickerNum) {
                case 1:
                    picker = wireTypePicker;
                    pickerScroll = wireTypePickerScrollRect;
                    pickerContent = wireTypePickerContent;
                    break;
                case 2:
                    picker = springTypePicker;
                    pickerScroll = springTypePickerScrollRect;
                    pickerContent = springTypePickerContent;
                    break;
                case 3:
                    picker = diameterPicker;
                    pickerScroll = diameterPickerScrollRect;
                    pickerContent = diameterPickerContent;
                    break;
                case 4:
                    picker = lengthPicker;
                    pickerScroll = lengthPickerScrollRect;
                    pickerContent = lengthPickerContent;
                    break;
                default:
                    break;
            }
            // An unknown pickerNum leaves picker null, so the only effect is a debug message.
            if (picker != null) {
                foreach (string str in value) {
                    picker.AddItem(str);
                }
                foreach (Transform item in pickerContent.transform) {
                    item.gameObject.GetComponent<Text>().color = Color.white;
                }
            }
            else {
                txtDebugText.text = "Picker:" + pickerNum + "への項目追加に失敗しました";
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }


    //引数で渡した番号のPickerの項目をすべて削除する
    private void RemoveItemFromPicker(int pickerNum) {
        try {
            GameObject pickerContent = null;

            switch (pickerNum) {
                case 1:
                    pickerContent = wireTypePickerContent;
                    break;
                case 2:
                    pickerContent = springTypePickerContent;
                    break;
                case 3:
                    pickerContent = diameterPickerContent;
                    break;
                case 4:
                    pickerContent = lengthPickerContent;
                    break;
                default:
                    break;
            }

            if (pickerContent != null) {
                foreach (Transform tf in pickerContent.transform) {
                    // Destroying while iterating the transform works here because the children are
                    // not detached until the frame ends.
                    Destroy(tf.gameObject);
                }
            }
            else {
                txtDebugText.text = "Picker:" + pickerNum + "の項目削除に失敗しました";
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }





    //アプリケーションの最小化用
    void OnApplicationPause(bool pauseStatus) {
        try {
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }



    //アプリケーションの終了用
    //DBへの参照を破棄しています
    void OnApplicationQuit() {
        try {
            // Only the static reference is cleared; no close call on the database is made here.
            if (mSqlDB != null) {
                mSqlDB = null;
            }
        }
        catch (Exception ex) {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }
}
