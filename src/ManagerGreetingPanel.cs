/*
 * Sets the PlayerPrefs value "firstBoot" to 0 when the greeting is closed, then destroys the
 * panel.
 */
using UnityEngine;

public class ManagerGreetingPanel : MonoBehaviour
{
    public void OnClickCloseBtn()
    {
        try
        {
            PlayerPrefs.SetInt("firstBoot", 0);
            Destroy(gameObject);
        }
        catch (System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }
}
