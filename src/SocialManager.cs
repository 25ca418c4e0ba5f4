using UnityEngine;

/// <summary>
/// Sign-in to the platform's game service (Google Play Games / Game Center) through Unity's Social
/// API. One shared instance, made on first use.
/// </summary>
public class SocialManager
{
    private static SocialManager instance;

    public static SocialManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SocialManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Starts sign-in; the result is only logged, the caller's UI is not opened afterwards.
    /// </summary>
    public void Progress_SignIn()
    {
        Social.localUser.Authenticate(success => Debug.Log("Social sign-in: " + (success ? "signed in" : "failed")));
    }
}
