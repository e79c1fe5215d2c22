/*
 * Shows or hides a system information panel and fills its text with the last error message held by
 * StringValueContainer, if there is one. Any error here is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerSystemInfoPanel : MonoBehaviour
{
    public GameObject pnlSystemInfo;
    public Text txterrorMsg;

    public void ShowSystemPanel()
    {
        try
        {
            if (StringValueContainer.errorMsgTxt != string.Empty)
            {
                txterrorMsg.text = StringValueContainer.errorMsgTxt;
            }

            pnlSystemInfo.SetActive(true);
        }
        catch { }
    }
    public void HideSystemPanel()
    {
        try { pnlSystemInfo.SetActive(false); } catch { }
    }
}
