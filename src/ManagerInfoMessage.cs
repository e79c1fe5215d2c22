/*
 * Downloads info messages, link targets and a version from a remote JSON file at start and after
 * each resume. It then shows a random message in this object's Text and switches to another every
 * MsgShowSeconds. The download coroutine falls back to a single default message on timeout, error
 * or unreadable JSON. Clicking the message opens its matching link when that link is an absolute
 * http or https address.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerInfoMessage : MonoBehaviour
{
    [Header("メッセージ表示の時間（秒）")]
    public int MsgShowSeconds = 15;

    private GameObject textObj;

    private List<string> listMessage;
    private List<string> listURL;
    /// <summary>
    /// Each value in the JSON version block overwrites this, leaving the one enumerated last; while
    /// it equals "1.1", index 0 is never shown.
    /// </summary>
    private string newestVersion = "1.1";

    /// <summary>
    /// isJsonLoaded stops repeated downloads until a pause clears it, and isGetMsg turns on message
    /// rotation in Update.
    /// </summary>
    private bool isJsonLoaded = false;
    private bool isGetMsg = false;
    private float timeCounter = 0;
    private int currentTextIndex;

    // Start is called before the first frame update
    void Start()
    {
        try
        {
            if (!isJsonLoaded)
            {
                StartCoroutine("GetJsonData");
            }
        }
        catch (System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    IEnumerator GetJsonData()
    {
        float elapsedTime = 0;

        WWW www = new WWW("http://info.example/sppcapp/sppc_app.json");

        // WWW接続リミットタイム
        while (!www.isDone)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= 10.0f)
            {
                createDefaultMsg();
                break;
            }
            yield return null;
        }

        // WWW接続エラーなります
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            createDefaultMsg();
            yield break;
        }

        var getJson = (IDictionary)MiniJSON.Json.Deserialize(www.text);

        if (getJson != null)
        {
            if (!parseJson(getJson))
            {
                createDefaultMsg();
            }
        }
        else
        {
            createDefaultMsg();
        }

    }

    /// <summary>
    /// Sets the two parallel lists with one entry and no link, but leaves isGetMsg and the shown
    /// text as they were, so no rotation starts from it.
    /// </summary>
    private void createDefaultMsg()
    {
        this.listMessage = new List<string>() { "Spring Power Checker" };
        this.listURL = new List<string>() { string.Empty };
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            if (isGetMsg)
            {
                timeCounter += Time.deltaTime;

                // Example: with 15 seconds, a new random message appears once the added-up frame
                // time passes 15, and the counter then restarts.
                if (timeCounter > MsgShowSeconds)
                {
                    timeCounter = 0;
                    createText();
                }
            }
        }
        catch
        {
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        try
        {
            // Pausing marks the data as stale, so resuming downloads it again.
            if (pauseStatus)
            {
                isJsonLoaded = false;
            }
            else
            {
                if (!isJsonLoaded)
                {
                    StartCoroutine("GetJsonData");
                }
            }
        }
        catch (System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    bool parseJson(IDictionary tgtJson)
    {
        try
        {
            listMessage = new List<string>();
            listURL = new List<string>();

            // A missing block or a value that is not a dictionary throws, which clears both flags
            // and makes the coroutine fall back to the default message.
            IDictionary msgs = (IDictionary)tgtJson["sppcinfo"];
            IDictionary dests = (IDictionary)tgtJson["destination"];
            IDictionary vers = (IDictionary)tgtJson["version"];
            foreach (string key in msgs.Keys)
            {
                listMessage.Add(msgs[key].ToString());
            }

            foreach (string key in dests.Keys)
            {
                listURL.Add(dests[key].ToString());
            }

            foreach (string key in vers.Keys)
            {
                this.newestVersion = vers[key].ToString();
            }

            if (listMessage.Count > 0)
            {
                isGetMsg = true;
            }

            isJsonLoaded = true;
            createText();
            return true;
        }
        catch (System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
            isJsonLoaded = false;
            isGetMsg = false;
            return false;
        }
    }

    private void createText()
    {
        try
        {
            if (listMessage != null)
            {
                if (listMessage.Count > 0)
                {
                    currentTextIndex = Random.Range(0, listMessage.Count);
                    // While the version is "1.1", a random pick of 0 is moved to 1.
                    if (currentTextIndex == 0 && this.newestVersion == "1.1")
                    {
                        currentTextIndex++;
                    }
                    this.gameObject.GetComponent<Text>().text = listMessage[currentTextIndex];
                }
            }
        }
        catch (System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    public void OnClickInfoMssage()
    {
        try
        {
            // The link list is indexed by the message index, so messages and links must be in
            // matching order; index 0 never opens a link.
            if (listURL[currentTextIndex] != string.Empty && currentTextIndex != 0)
            {
                System.Uri destUri;
                if (IsWebLink(listURL[currentTextIndex], out destUri))
                {
                    Application.OpenURL(destUri.AbsoluteUri);
                }
            }
        }
        catch(System.Exception e)
        {
            StringValueContainer.SaveErrorMsg(e);
        }
    }

    /// <summary>
    /// Accepts only a trimmed absolute URI whose scheme is http or https.
    /// </summary>
    private static bool IsWebLink(string url, out System.Uri uri)
    {
        return System.Uri.TryCreate(url.Trim(), System.UriKind.Absolute, out uri)
            && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
    }
}
