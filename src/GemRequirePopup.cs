using UnityEngine;

public class GemRequirePopup : MonoBehaviour
{
    /// <summary>
    /// 해당 팝업 시작 초기화 함수
    /// </summary>
    public void Init_Popup()
    {
        // 팝업 활성화
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 팝업 닫기 버튼
    /// </summary>
    public void Button_Close()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 상점 가기 버튼
    /// </summary>
    public void Button_GoShop()
    {
        // 현재 필요 팝업을 홈에서 진행시킨 결우
        if (HomeScene.Instance != null)
        {
            // HomeScene takes precedence. The inventory shop is used only when no HomeScene
            // instance exists, and with neither the popup simply closes.
            HomeScene.Instance.Button_MustShortGem();
        }
        // 현재 필요 팝업을 가방에서 진행시킨 경우
        else if (InventoryUIManager.Instance != null)
        {
            InventoryUIManager.Instance.Button_Cash();
        }

        gameObject.SetActive(false);
    }
}
