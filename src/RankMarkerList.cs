using UnityEngine;

/// <summary>
/// 각 경주로에 설치되어있는 마커리스트를 셋팅.
/// 레이싱 경주로의 마커 시스템에 문제가 많아서 일단 임시로 전면 수정한 버전. (Fix
/// </summary>
public class RankMarkerList : MonoBehaviour
{
    void Start()
    {
        InitAllRankMaker();
    }

    void InitAllRankMaker()
    {
        int tempMarkerNum=1;    // 0이면 마커 인식 오류 || 하는경우 가 있어서 부득이하게 1부터.
        RankMarkerObj tempMarkerObj = null;

        // Numbers follow child order and count only children with RankMarkerObj, so reordering
        // children changes each marker's weight.
        foreach (Transform child in transform)
        {
            tempMarkerObj = child.gameObject.GetComponent<RankMarkerObj>();
            if (tempMarkerObj != null) //실제 마커오브젝트 일때.
            {
                tempMarkerObj.InitRankMarker(tempMarkerNum);
                tempMarkerNum++;
            }

        }
    }

}
