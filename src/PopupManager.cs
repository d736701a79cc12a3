/*
 * Shows an optional popup whose settings come from a JSON file fetched at startup. Awake hides the
 * panel through its CanvasGroup, then a coroutine downloads the JSON into a PopUpCustomClass. Only
 * when showPopup is true does a second coroutine turn imageUrl into a sprite and reveal the panel.
 * A failed request at either step just ends its coroutine, so the panel stays hidden. Close hides
 * the panel again, and OpenAd sends an event hit and opens linkUrl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Use this class for Custom-Made pop up course/webite. 
/// To disable the service use showPopup option on server side.
/// </summary>
public class PopUpCustomClass
{
    /// <summary>
    /// JsonUtility fills these fields by name, so they must match the JSON keys; the default of
    /// false keeps the panel hidden until the server turns it on.
    /// </summary>
    public bool showPopup = false;
    public string imageUrl = string.Empty;
    public string linkUrl = string.Empty;
}

public class PopupManager : MonoBehaviour 
{
    private PopUpCustomClass popup;
    private CanvasGroup selfCanvasGroup;
    private Image image;
    private void Awake()
    {
        selfCanvasGroup = GetComponent<CanvasGroup>();
        popup = new PopUpCustomClass();
        image = transform.GetChild(0).GetChild(1).GetComponent<Image>(); // That's box with the image
        // popup still holds its defaults here, so this call hides the panel before any download
        // starts.
        CheckIfPopUpExists();
        StartCoroutine(StartEnum());
    }

    private IEnumerator StartEnum()
    {
        string url = "https://www.popup-host.example/games_settings/androidpopup/info.json";
        WWW w = new WWW(url);
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            yield break;
        }
        string jsonText = w.text;
        popup = JsonUtility.FromJson<PopUpCustomClass>(jsonText);
        if (popup.showPopup)
        {
            ContinueProcess();
        }
    }

    private void ContinueProcess()
    {
        StartCoroutine(DownloadTheImage());
    }

    private IEnumerator DownloadTheImage()
    {
        Texture2D downloadedImage = new Texture2D(512, 512, TextureFormat.DXT1, false);
        WWW w = new WWW(popup.imageUrl);
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            yield break;
        }
        w.LoadImageIntoTexture(downloadedImage);
        // The rect is built after loading, so it spans the texture's dimensions as loaded, with
        // the pivot at the centre.
        image.sprite = Sprite.Create(downloadedImage, new Rect(0, 0, downloadedImage.width, downloadedImage.height), new Vector2(0.5f, 0.5f));
        // showPopup is true by this point, so the panel is revealed only once the sprite is in
        // place.
        CheckIfPopUpExists();
    }

    private void CheckIfPopUpExists()
    {
        if (!popup.showPopup)
        {
            selfCanvasGroup.alpha = 0;
            selfCanvasGroup.interactable = false;
            selfCanvasGroup.blocksRaycasts = false;
        }
        else
        {
            selfCanvasGroup.alpha = 1;
            selfCanvasGroup.interactable = true;
            selfCanvasGroup.blocksRaycasts = true;
        }
    }

    public void Close()
    {
        selfCanvasGroup.alpha = 0;
        selfCanvasGroup.interactable = false;
        selfCanvasGroup.blocksRaycasts = false;
    }
    public void OpenAd()
    {
        GoogleAnalytics.Client.SendEventHit("PopUp", "Clicked");
        Application.OpenURL(popup.linkUrl);
    }
}
