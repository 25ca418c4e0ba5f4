/*
 * An options popup for sound, graphics quality and language, working on the UserData fetched when
 * it opens. Each button changes UserData first, applies the setting, then redraws its label, and
 * each label refresh saves through ItemDB. Two further buttons open external web pages.
 */
using UnityEngine;


public class ProfileOption : MonoBehaviour {
    [Header("그래픽 퀼리티")]
    [SerializeField] UILabel quilityLabel;
    [SerializeField]
    [Header("언어 설정")]
    UILabel languageLabel;
    [SerializeField]
    [Header("사운드 토글 버튼")]
    UIToggle soundOn;
    [SerializeField]
    UIToggle soundOff;
    UserData userData;
    public void Refresh_Popup()
    {
        gameObject.SetActive(true);
        userData = ItemDB.Get_UserData ();

        Refresh_Sound ();
        Refresh_Quality ();
        Refresh_Language ();
    }


    void Refresh_Sound()
    {
        // The shown state comes from the global AudioListener volume, and zero or below counts as
        // muted.
        bool isMute = AudioListener.volume <= 0.0f;
        soundOn.Set(!isMute, !isMute);
        soundOff.Set(isMute, isMute);

        ItemDB.Progress_Save ();
    }

    void Refresh_Quality()
    {
        // Quality levels 0, 1 and 2 map to label keys in descending order; any other value leaves
        // the label unchanged.
        switch (userData.Get_GraphicQuality ())
        {
            case 0:
                quilityLabel.TextKey = 60002287;
                break;
            case 1:
                quilityLabel.TextKey = 60002286;
                break;
            case 2:
                quilityLabel.TextKey = 60002285;
                break;
        }

        ItemDB.Progress_Save ();
    }

    void Refresh_Language()
    {
        // Shows the text for a fixed key in the selected language.
        languageLabel.text = TableManager.GetInstance ().Get_LocalizationText (60002292, userData.Get_Language ());

        ItemDB.Progress_Save ();
    }

    public void Button_PrevQuilty()
    {
        userData.Progress_QualityDown ();
        // The second argument asks Unity to apply expensive changes as well.
        QualitySettings.SetQualityLevel (userData.Get_GraphicQuality (), true);
        Refresh_Quality ();
    }

    public void Button_NextQuility()
    {
        userData.Progress_QualityUp ();
        QualitySettings.SetQualityLevel (userData.Get_GraphicQuality (), true);
        Refresh_Quality ();
    }
    public void Button_PrevLanguage()
    {
        userData.Progress_PrevLanguage ();
        // The new language goes to delegate listeners and to each LocalizeText that
        // FindObjectsOfType returns, which skips inactive objects, and then the label is redrawn.
        DelegateEvent.Refresh_LocalText (userData.Get_Language ());
        LocalizeText [] texts = FindObjectsOfType<LocalizeText> ();
        for (int i = 0; i < texts.Length; i++)
            texts [i].Progress_ChangeText (userData.Get_Language ());
        Refresh_Language ();
    }

    public void Button_NextLanguage()
    {
        userData.Progress_NextLanguage ();
        DelegateEvent.Refresh_LocalText (userData.Get_Language ());
        LocalizeText [] texts = FindObjectsOfType<LocalizeText> ();
        for (int i = 0; i < texts.Length; i++)
            texts [i].Progress_ChangeText (userData.Get_Language ());
        Refresh_Language ();
    }
    public void Button_SoundOn()
    {
        userData.Progress_UnMute ();
        Refresh_Sound ();
    }
    public void Button_SoundOff()
    {
        userData.Progress_Mute ();
        Refresh_Sound ();
    }
    public void Button_WEBSite()
    {
        Application.OpenURL("https://www.facebook.com/DownhillMasters/");
    }

    public void Button_PrivacyPolicy()
    {
        Application.OpenURL("https://www.studio.example/");
    }


    public void Button_Close()
    {
        gameObject.SetActive (false);
    }

}
