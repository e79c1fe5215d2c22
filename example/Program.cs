using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Picker;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Forms = System.Windows.Forms;

/// <summary>
/// Does Unity's part for the app: builds the scene, runs Start and a frame, then takes one user
/// action a line and runs a frame after it, printing what changed:
///   type FIELD TEXT     types TEXT into a field (an empty TEXT clears it)
///   on TOGGLE           switches a toggle on
///   choose PICKER ITEM  picks an item in a picker
///   press HANDLER       presses the button that calls HANDLER, on the newest panel first
///   wait SECONDS        lets frames run
///   pause, resume       sends the app to the background and brings it back
/// A name may be prefixed with its screen (Calc/, Gas/, Search/ ...) where two screens share it.
/// When the DXF save dialog opens, the next line is the file name to save as; an empty one cancels.
/// </summary>
public class Program
{
    readonly TextReader input;
    readonly List<GameObject> panels = new List<GameObject>();
    Dictionary<object, string> shown = new Dictionary<object, string>();
    Forms.Timer dialogAnswerer;

    Program(TextReader input) { this.input = input; }

    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        Scene.Build();
        PlayerLoop.StartComponents();
        PlayerLoop.RunFrame();
        var host = new Program(input);
        host.Report(false);
        try
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim() == string.Empty) continue;
                Console.WriteLine("> " + line);
                host.Do(line.Trim());
                PlayerLoop.RunFrame();
                host.Report(true);
            }
        }
        finally
        {
            host.dialogAnswerer?.Dispose();
        }
    }

    void Do(string line)
    {
        var words = line.Split(new[] { ' ' }, 3);
        string verb = words[0], name = words.Length > 1 ? words[1] : string.Empty, rest = words.Length > 2 ? words[2] : string.Empty;
        switch (verb)
        {
            case "type":
                var field = Find<InputField>(name);
                if (field == null) return;
                if (!field.interactable) { Console.WriteLine(name + " is locked"); return; }
                field.text = rest;
                field.onEndEdit.Invoke(rest);
                break;
            case "on":
                var toggle = Find<Toggle>(name);
                if (toggle == null) return;
                if (!toggle.interactable) { Console.WriteLine(name + " is locked"); return; }
                toggle.isOn = true;
                break;
            case "choose":
                var picker = Find<StringPicker>(name);
                if (picker != null && !picker.Select(rest)) Console.WriteLine(name + " has no item " + rest);
                break;
            case "press":
                var button = Find<Button>(name, (b, handler) => b.onClick.Calls(handler));
                if (button == null) return;
                if (!button.interactable) { Console.WriteLine(name + " is disabled"); return; }
                AnswerDialogs();
                button.onClick.Invoke();
                break;
            case "wait":
                var until = DateTime.UtcNow.AddSeconds(double.Parse(name));
                while (DateTime.UtcNow < until)
                {
                    Thread.Sleep(30);
                    PlayerLoop.RunFrame();
                }
                break;
            case "pause":
            case "resume":
                PlayerLoop.Pause(verb == "pause");
                break;
            default:
                Console.WriteLine("actions: type, on, choose, press, wait, pause, resume");
                break;
        }
    }

    /// <summary>
    /// The one active component of that name (a button: that calls that handler), on the newest
    /// panel first; "Screen/name" looks on that screen only.
    /// </summary>
    T Find<T>(string name, Func<T, string, bool> match = null) where T : Component
    {
        var scope = name.Contains("/") ? name.Substring(0, name.IndexOf('/')) : null;
        var leaf = name.Substring(name.IndexOf('/') + 1);
        var found = PlayerLoop.rootObjects.SelectMany(r => r.GetComponentsInChildren<T>())
            .Where(c => (match ?? ((x, n) => x.name == n))(c, leaf) && (scope == null || Ancestors(c.transform).Any(t => t.name == scope)))
            .OrderBy(c => -panels.FindLastIndex(p => Under(c, p))).ToList();
        if (found.Count == 0) Console.WriteLine("no " + typeof(T).Name + " " + name);
        if (found.Count > 1 && !panels.Any(p => Under(found[0], p))) { Console.WriteLine(name + " is on more than one screen: say which, e.g. Calc/" + name); return null; }
        return found.FirstOrDefault();
    }

    static IEnumerable<Transform> Ancestors(Transform t)
    {
        for (; t != null; t = t.parent) yield return t;
    }

    static bool Under(Component c, GameObject panel) { return Ancestors(c.transform).Contains(panel.transform); }

    /// <summary>Prints the panels (pnl...) that opened or closed and each text that changed.</summary>
    void Report(bool changes)
    {
        var open = PlayerLoop.rootObjects.SelectMany(r => r.GetComponentsInChildren<Transform>())
            .Where(t => t.name.StartsWith("pnl")).Select(t => t.gameObject).ToList();
        foreach (var closed in panels.Except(open).ToList())
        {
            Console.WriteLine("[closed] " + Title(closed));
            panels.Remove(closed);
        }
        var opened = open.Except(panels).ToList();
        foreach (var panel in opened)
        {
            var msg = panel.GetComponent<ManagerMessagePanel>()?.mTxtMsg ?? panel.GetComponent<ManagerPopUpPanel>()?.txtPopupMsg
                ?? panel.GetComponentsInChildren<Text>().FirstOrDefault();
            Console.WriteLine("[open] " + Title(panel) + (msg != null ? "\n" + msg.text : string.Empty));
            panels.Add(panel);
        }

        var now = new Dictionary<object, string>();
        foreach (var c in PlayerLoop.rootObjects.SelectMany(r => r.GetComponentsInChildren<Component>()))
        {
            var text = c is Text t ? t.text : c is InputField f ? f.text : c is TextMeshProUGUI tmp ? tmp.text : c is Toggle tg ? (tg.isOn ? "on" : "off") : null;
            if (c is StringPicker picker)
            {
                text = string.Join(" ", picker.content.transform.Cast<Transform>().Select(i => i.GetComponent<Text>().text));
            }
            // picker items show in their picker's line
            if (text == null || c.transform.parent?.parent?.GetComponent<StringPicker>() != null) continue;
            now[c] = text;
            shown.TryGetValue(c, out var before);
            if (changes && text != before && (before != null || text != string.Empty) && !opened.Any(p => Under(c, p)))
            {
                Console.WriteLine("  " + c.name + " = " + text);
            }
        }
        shown = now;
    }

    static string Title(GameObject panel)
    {
        var title = panel.GetComponent<ManagerMessagePanel>()?.mTxtTitle ?? panel.GetComponent<ManagerPopUpPanel>()?.txtTitleMsg;
        return title != null ? title.text : panel.name;
    }

    /// <summary>
    /// Answers the modal dialogs that a button opens: the save dialog takes the next input line as
    /// its file name (an empty line cancels); a question it asks, such as whether to overwrite, is
    /// answered yes.
    /// </summary>
    void AnswerDialogs()
    {
        if (dialogAnswerer != null) return;
        var answered = new HashSet<Forms.Form>();
        dialogAnswerer = new Forms.Timer { Interval = 100 };
        dialogAnswerer.Tick += (sender, e) =>
        {
            var form = Forms.Application.OpenForms.Cast<Forms.Form>().LastOrDefault();
            if (form == null || !answered.Add(form)) return;
            var button = form.AcceptButton as Forms.Button;
            var nameBox = Controls(form).OfType<Forms.ComboBox>().FirstOrDefault(box => box.DropDownStyle == Forms.ComboBoxStyle.DropDown);
            if (nameBox != null)
            {
                var path = input.ReadLine();
                Console.WriteLine("> " + path);
                if (string.IsNullOrEmpty(path)) button = form.CancelButton as Forms.Button; else nameBox.Text = path;
            }
            form.BeginInvoke((Action)button.PerformClick);
        };
        dialogAnswerer.Start();
    }

    static IEnumerable<Forms.Control> Controls(Forms.Control control)
    {
        return new[] { control }.Concat(control.Controls.Cast<Forms.Control>().SelectMany(Controls));
    }
}
