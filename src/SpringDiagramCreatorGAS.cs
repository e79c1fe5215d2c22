using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;
using CielaSpike;
using System;
using System.IO;
using UnityEngine.Networking;
using System.Windows.Forms;

public partial class SpringDiagramCreatorGAS : MonoBehaviour
{
    private StreamWriter mStreamWriter = null;
    private Dictionary<string, string> mForDxfValues = null;

    private int mSpringAmount = 0;

    /// <summary>
    /// Windows-style CRLF line ending used between written lines.
    /// </summary>
    private const string LF_CODE = "\r\n";

    /// <summary>
    /// Stores the caller's dictionary itself rather than a copy, so later changes the caller makes
    /// to it show up in what gets written out.
    /// </summary>
    public void SetParameter(Dictionary<string, string> values, int hSpringAmount, string hDiagramName)
    {
        try
        {
            mForDxfValues = values;
            mSpringAmount = hSpringAmount;
            mDiagramName = hDiagramName;
        }
        catch (System.Exception ex)
        {
            StringValueContainer.SaveErrorMsg(ex);
        }
    }
}
