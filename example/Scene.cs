/*
 * Builds the whole scene in code and returns nothing; the other methods reach it through
 * PlayerLoop and Resources. PlayerLoop.NewScene empties the engine, then each screen becomes an
 * object under the Canvas carrying its manager component, and the helpers below create the labels,
 * fields, toggles, buttons and pickers that the manager's fields point at. Each event is wired as
 * a persistent call, a target and a public method name, so Instantiate can repoint a copied
 * prefab's calls. Some objects are shared between two managers by storing one object in a field of
 * each. The three panels at the end are handed to Resources.Register, which takes them out of the
 * scene so they exist only as prefabs. Program.Run calls Build before it runs Start and the first
 * frame.
 */
using Picker;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the app's scene holds: the Canvas, each screen with its component and the
/// objects its fields point at, and the prefabs that the scripts load with Resources.Load. Objects
/// are named after the fields that point at them; events call their handlers as the scene wires them.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Clears the root list, pending destroys and coroutines, so a second Build starts from an
        // empty scene; prefabs registered earlier stay, and Register replaces one under the same
        // path.
        PlayerLoop.NewScene();
        // The Canvas is a root, and every screen hangs under it, so Program's searches from
        // PlayerLoop.rootObjects reach them all.
        var canvas = Add<Canvas>("Canvas", null).transform;
        // A single debug label is shared: the same Text is stored in app.txtDebugText and
        // gas.txtDebugText.
        var debug = Label("txtDebugText", canvas);

        // コイルスプリング選定画面と圧力計算画面（ManagerAppScriptとManagerCalculatingで共有）
        var select = Obj("SpringSelect", canvas).transform;
        var calc = Add<ManagerCalculating>("Calc", canvas);
        // Program's "Screen/name" prefix matches ancestor object names, so the widgets below are
        // reached as SpringSelect/... while those under calc are reached as Calc/....
        var app = select.gameObject.AddComponent<ManagerAppScript>();
        // Only the wire type picker gets items here (two); the other three pickers start with an
        // empty content object.
        app.wireTypePicker = Picker("wireTypePicker", select, app, "PickerSelectWireType", "丸線", "角線");
        app.springTypePicker = Picker("springTypePicker", select, app, "PickerSelectSpringType");
        app.diameterPicker = Picker("diameterPicker", select, app, "PickerSelectDiameter");
        app.lengthPicker = Picker("lengthPicker", select, app, "PickerSelectLength");
        // The scroll rect and content fields point at the very objects that Picker created, so the
        // manager and its picker share them.
        app.wireTypePickerScrollRect = app.wireTypePicker.scrollRect;
        app.springTypePickerScrollRect = app.springTypePicker.scrollRect;
        app.diameterPickerScrollRect = app.diameterPicker.scrollRect;
        app.lengthPickerScrollRect = app.lengthPicker.scrollRect;
        app.wireTypePickerContent = app.wireTypePicker.content;
        app.springTypePickerContent = app.springTypePicker.content;
        app.diameterPickerContent = app.diameterPicker.content;
        app.lengthPickerContent = app.lengthPicker.content;
        app.imgCoilSpImg = Add<Image>("imgCoilSpImg", select);
        app.txtDebugText = debug;
        // The array and specNames both have 10 entries; slot i holds the label named specNames[i],
        // e.g. txtSpecs[1] is txtD1.
        app.txtSpecs = new Text[10];
        string[] specNames = { "txtSpecNo", "txtD1", "txtd2", "txtL", "txtLmin", "txtNmm", "txtKgfmm", "txtfmm100", "txtfmm50", "txtfmm30" };
        for (int i = 0; i < specNames.Length; i++)
        {
            app.txtSpecs[i] = Label(specNames[i], select, "---");
        }

        var c = calc.transform;
        // The group has to exist before the toggles, because Toggle puts each one into it before
        // setting isOn.
        calc.tglGroup = Add<ToggleGroup>("tglGroup", c);
        // One toggle serves both managers, but only calc is the target of its event. It is built
        // switched on, so the Calc group starts with 100 on.
        calc.tgl100 = app.tgl100 = Toggle("tgl100", c, calc.tglGroup, "100万回", true, calc);
        calc.tgl50 = app.tgl50 = Toggle("tgl50", c, calc.tglGroup, "50万回", false, calc);
        calc.tgl30 = app.tgl30 = Toggle("tgl30", c, calc.tglGroup, "30万回", false, calc);
        // Each field with a handler calls it through onValueChanged whenever its text changes,
        // e.g. when Program types into it.
        calc.inptThickness = Field("inptThickness", c, "", calc, "ChangeInputThickness");
        calc.inptProcessLength = Field("inptProcessLength", c, "", calc, "ChangeInputProcessLength");
        calc.inptCoefficient = Field("inptCoefficient", c, "", calc, "ChangeInputCoefficient");
        calc.inptPressure = Field("inptPressure", c, "0", calc, "ChangeInputPressure");
        // With no handler, typing into inptStripping only changes its text.
        calc.inptStripping = Field("inptStripping", c, "0", null, null);
        calc.inptPercentage = Field("inptPercentage", c, "5", calc, "ChangeInputPercentage");
        // The same field is app.inptPressure, but it keeps the object name inptInitialPress, which
        // is the name Program searches for.
        calc.inptInitialPress = app.inptPressure = Field("inptInitialPress", c, "", calc, "ChangeInputInitialPressure");
        calc.inptStroke = app.inptStroke = Field("inptStroke", c, "", calc, "ChangeInputStroke");
        calc.inptMeshing = Field("inptMeshing", c, "0", calc, "ChangeInputMeshing");
        calc.inptUsage = Field("inptUsage", c, "1", calc, "ChangeInputSpUsage");
        calc.inptBtmDead = Field("inptBtmDead", c, "", calc, "ChangeInputBtmDead");
        // While locked, the field makes Program answer "is locked" instead of typing into it.
        calc.inptBtmDead.interactable = false;
        calc.txtMaxDeflection = app.txtMaxDeflection = Label("txtMaxDeflection", c, "---");
        calc.txtDisplayTexts = new Text[19];
        for (int i = 0; i < calc.txtDisplayTexts.Length; i++)
        {
            // The labels are named txtDisplayTexts[0] to txtDisplayTexts[18]; slot 2 starts at "1"
            // and every other slot at "---".
            calc.txtDisplayTexts[i] = Label("txtDisplayTexts[" + i + "]", c, i == 2 ? "1" : "---");
        }
        // compLength is not a separate label: it is txtDisplayTexts[4].
        app.compLength = calc.txtDisplayTexts[4];
        app.txtSpecNoCalc = Label("txtSpecNoCalc", c, "---");
        // ShowCalculateResult is also wired on the Gas and Search screens. Program matches buttons
        // by handler, so pressing it needs a prefix such as Calc/, unless one of them lies on an
        // open panel.
        calc.btnShowResult = Button(c, calc, "ShowCalculateResult");
        Button(c, calc, "OnClickClearAllValue");
        Button(c, calc, "OnClickToggleCalcAll");
        Button(c, calc, "OnClickToggleCalcSpPressOnly");

        // ガススプリング圧力計算画面
        var gas = Add<ManagerCalculatingGas>("Gas", canvas);
        var g = gas.transform;
        gas.inptGasInitPress = Field("inptGasInitPress", g, "", gas, "ChangeInputGasInitPress");
        gas.inptGasEndPress = Field("inptGasEndPress", g, "", gas, "ChangeInputGasEndPress");
        gas.inptGasSpLength = Field("inptGasSpLength", g, "", gas, "ChangeInputGasSpLength");
        // This field uses the same handler name as calc's inptStroke, but it calls it on gas.
        gas.inptGasSpStroke = Field("inptGasSpStroke", g, "", gas, "ChangeInputStroke");
        gas.inptUsageStroke = Field("inptUsageStroke", g, "", gas, "ChangeInputUsageStroke");
        gas.inptClearance = Field("inptClearance", g, "2", null, null);
        gas.inptSpecNo = Field("inptSpecNo", g, "", null, null);
        gas.inptGasSpAmount = Field("inptGasSpAmount", g, "1", gas, "ChangeGasSpUsage");
        gas.txtIniPress = Label("txtIniPress", g, "---");
        gas.txtSpringRate = Label("txtSpringRate", g, "---");
        gas.txtUsageStroke = Label("txtUsageStroke", g, "---");
        gas.txtGasSpAmount = Label("txtGasSpAmount", g, "1");
        gas.txtTotalSetPressure = Label("txtTotalSetPressure", g, "---");
        gas.txtTotalPressure = Label("txtTotalPressure", g, "---");
        gas.txtTotalSetPressure2 = Label("txtTotalSetPressure2", g, "---");
        gas.txtTotalPressure2 = Label("txtTotalPressure2", g, "---");
        gas.btnShowResult = Button(g, gas, "ShowCalculateResult");
        gas.txtDebugText = debug;
        Button(g, gas, "ClearAllValue");

        // コイルスプリング検索画面
        var search = Add<ManagerCoilSpringSearch>("Search", canvas);
        var s = search.transform;
        // None of the search fields has a handler, so typing into them fires nothing.
        search.inptThicknessB = Field("inptThicknessB", s, "", null, null);
        search.inptEngagementB = Field("inptEngagementB", s, "", null, null);
        search.inptPadStrokeB = Field("inptPadStrokeB", s, "", null, null);
        search.inptUsedNumB = Field("inptUsedNumB", s, "", null, null);
        search.inptSpringDiameterB = Field("inptSpringDiameterB", s, "", null, null);
        search.inptCompressionLengthB = Field("inptCompressionLengthB", s, "", null, null);
        search.inptRequiredPressure = Field("inptRequiredPressure", s, "", null, null);
        search.tglGroup = Add<ToggleGroup>("tglGroup", s);
        search.tgl100 = Toggle("tgl100", s, search.tglGroup, "100万回", false, search);
        // Here tgl50 starts on, not tgl100 as on Calc. Both screens have objects named tglGroup,
        // tgl100, tgl50 and tgl30.
        search.tgl50 = Toggle("tgl50", s, search.tglGroup, "50万回", true, search);
        search.tgl30 = Toggle("tgl30", s, search.tglGroup, "30万回", false, search);
        search.txtSearchResult = Add<TextMeshProUGUI>("txtSearchResult", s);
        Button(s, search, "ShowCalculateResult");

        // 設定画面
        var settings = Add<ManagerSettingPanel>("Settings", canvas);
        settings.inptMailAddress = Field("inptMailAddress", settings.transform, "", null, null);
        // These two handlers hang on onEndEdit and not on onValueChanged. Program invokes
        // onEndEdit after setting the text, so each runs once per type action with the typed text.
        settings.inptMailAddress.onEndEdit.AddPersistentListener(settings, "OnEndMailAddressInput");
        settings.inptShearCoefficient = Field("inptShearCoefficient", settings.transform, "", null, null);
        settings.inptShearCoefficient.onEndEdit.AddPersistentListener(settings, "OnEndShearCoefficient");
        Button(settings.transform, settings, "OnClickHowToUse");

        // システム情報
        var system = Add<ManagerSystemInfoPanel>("SystemInfo", canvas);
        Button(system.transform, system, "ShowSystemPanel");
        // The panel and its label and hide button are built first and then deactivated. Inactive
        // objects are skipped by GetComponentsInChildren, so Program neither sees nor reports them
        // until the panel is active again; its "pnl" name then shows it as opened.
        system.pnlSystemInfo = Obj("pnlSystemInfo", system.transform);
        system.txterrorMsg = Label("txterrorMsg", system.pnlSystemInfo.transform);
        Button(system.pnlSystemInfo.transform, system, "HideSystemPanel");
        system.pnlSystemInfo.SetActive(false);

        // お知らせ
        var info = Label("txtInfoMessage", canvas);
        info.gameObject.AddComponent<ManagerInfoMessage>();
        // This button sits on the label's own object, so it is named txtInfoMessage and not
        // btn...; its click calls the handler under the name given here.
        info.gameObject.AddComponent<Button>().onClick.AddPersistentListener(info.GetComponent<ManagerInfoMessage>(), "OnClickInfoMssage");

        // Prefabs
        var greeting = Add<ManagerGreetingPanel>("pnlGreeting", null);
        Button(greeting.transform, greeting, "OnClickCloseBtn");
        Resources.Register("Prefabs/pnlGreeting", greeting.gameObject);

        var message = Add<ManagerMessagePanel>("pnlMessageWindow", null);
        var m = message.transform;
        message.mTxtTitle = Label("mTxtTitle", m);
        message.mTxtMsg = Label("mTxtMsg", m);
        message.mInptSpringDiagram = Field("mInptSpringDiagram", m, "", null, null);
        message.mBtnCreateDxf = Button(m, message, "OnClickCreateDxfFile");
        // Instantiate copies activeSelf, so every copy of this window also starts with the diagram
        // field and the DXF button hidden.
        message.mInptSpringDiagram.gameObject.SetActive(false);
        message.mBtnCreateDxf.gameObject.SetActive(false);
        Button(m, message, "OpenMailer");
        Button(m, message, "CloseWindow");
        Resources.Register("Prefabs/pnlMessageWindow", message.gameObject);

        var popup = Add<ManagerPopUpPanel>("pnlPopUp", null);
        popup.txtTitleMsg = Label("txtTitleMsg", popup.transform);
        popup.txtPopupMsg = Label("txtPopupMsg", popup.transform);
        Button(popup.transform, popup, "HidePopUpPanel");
        Resources.Register("Prefabs/pnlPopUp", popup.gameObject);
    }

    /// <summary>
    /// Every new GameObject starts in the root list; SetParent takes it out of that list and adds
    /// it to the parent's children, so with a null parent it stays a root.
    /// </summary>
    static GameObject Obj(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>A field holding text, whose change event calls handler on target.</summary>
    static InputField Field(string name, Transform parent, string text, Object target, string handler)
    {
        var field = Add<InputField>(name, parent);
        // The text is set before the listener is added, so the starting text fires no handler
        // while the scene is built.
        field.text = text;
        if (handler != null)
        {
            field.onValueChanged.AddPersistentListener(target, handler);
        }
        return field;
    }

    /// <summary>A button named after its handler, e.g. btnCloseWindow.</summary>
    static Button Button(Transform parent, Object target, string handler)
    {
        // The name comes from the handler, so two buttons with the same handler on different
        // screens share a name.
        var button = Add<Button>("btn" + handler, parent);
        button.onClick.AddPersistentListener(target, handler);
        return button;
    }

    /// <summary>A usage toggle with its "toggleLabel" text; it calls OnChangeToggle100, 50 or 30.</summary>
    static Toggle Toggle(string name, Transform parent, ToggleGroup group, string label, bool isOn, Object target)
    {
        var toggle = Add<Toggle>(name, parent);
        // The label is a child named "Label" with the tag toggleLabel.
        Label("Label", toggle.transform, label).tag = "toggleLabel";
        // The group is set before isOn, so that switching a toggle on goes through the group,
        // which switches the others off.
        toggle.group = group;
        toggle.isOn = isOn;
        // Substring(3) drops the "tgl" prefix: tgl50 calls OnChangeToggle50. The listener is added
        // after isOn is set, so the starting value calls no handler during Build.
        toggle.onValueChanged.AddPersistentListener(target, "OnChangeToggle" + name.Substring(3));
        return toggle;
    }

    /// <summary>A picker column with its content object and scroll rect; picking an item calls handler.</summary>
    static StringPicker Picker(string name, Transform parent, Object target, string handler, params string[] items)
    {
        var picker = Add<StringPicker>(name, parent);
        picker.scrollRect = picker.gameObject.AddComponent<PickerScrollRect>();
        // content must be set before AddItem, which parents each item to content.transform; e.g.
        // wireTypePicker gets wireTypePickerContent.
        picker.content = Obj(name + "Content", picker.transform);
        picker.onSelectItem.AddPersistentListener(target, handler);
        foreach (var item in items)
        {
            picker.AddItem(item);
        }
        return picker;
    }
}
