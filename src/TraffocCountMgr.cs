/*
 * Runs the race start countdown in a coroutine. It shows 3, 2 and 1, each with a beep followed by
 * a 0.8 second wait, then shows "GO!" with shorter tweens and releases the racers through
 * GoRacing. After another 0.3 seconds it hides itself, about 2.7 seconds after the start. The
 * label must carry both a TweenAlpha and a TweenScale component.
 */
using UnityEngine;
using System.Collections;

public class TraffocCountMgr : MonoBehaviour {

    [SerializeField]
    private UILabel countdownLabel;

 
    public void Progress_CountDownStart()
    {
        StartCoroutine(Progress_TrafficCountDown());
    }

    private IEnumerator Progress_TrafficCountDown()
    {
        Refresh_CountDown("3");
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.countDownConting);
        yield return new WaitForSeconds(0.8f);

        Refresh_CountDown("2");
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.countDownConting);
        yield return new WaitForSeconds(0.8f);

        Refresh_CountDown("1");
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.countDownConting);
        yield return new WaitForSeconds(0.8f);

        // The "GO!" tweens are shortened to 0.1 seconds; these durations stay changed after the
        // countdown ends.
        countdownLabel.GetComponent<TweenAlpha>().duration = 0.1f;
        countdownLabel.GetComponent<TweenScale>().duration = 0.1f;
        Refresh_CountDown("GO!");
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.countDownGo);
        // Racers are released at the moment "GO!" appears, before the final 0.3 second wait.
        GoRacing();
        yield return new WaitForSeconds(0.3f);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resetting and then enabling both tweens makes each new number replay its fade and scale
    /// animation from the start.
    /// </summary>
    private void Refresh_CountDown(string text)
    {
        countdownLabel.text = text;
        countdownLabel.GetComponent<TweenAlpha>().ResetToBeginning();
        countdownLabel.GetComponent<TweenScale>().ResetToBeginning();

        countdownLabel.GetComponent<TweenAlpha>().enabled = true;
        countdownLabel.GetComponent<TweenScale>().enabled = true;
    }


    // 레이서 조종 가능케
    public void GoRacing()
    {
        Debug.Log("StartRacing");
        // Hands control to PlayUIManager, which is where racing actually begins.
        PlayUIManager.Instance.EndTrafficGameGo() ;
    }
}
