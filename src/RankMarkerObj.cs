using UnityEngine;

/// <summary>
/// 레이싱에서 쓰이는 랭킹판의 마커들을 만들어준다. (레이싱시스템 Fix)
/// </summary>
public class RankMarkerObj : MonoBehaviour
{

    /// <summary>
    /// 마커 초기설정.
    /// </summary>
    /// <param name="iRankVal">Rank value.</param>
    public void InitRankMarker( int iRankVal )
    {
        // The weight is stored in the y scale, replacing the marker's own y. For example, marker 5
        // gets y 1.005.
        name = "RankMarker" + iRankVal;

        Vector3 tempScale = transform.localScale;
        //(1~1000)까지의 마커 y값을 기묘하게 넣어줌. (0.001 ~ 1.000)
        tempScale.y = 0.001f * iRankVal;
        tempScale.y++;      //1을 더해줌. (1.001 ~ 2.000)
        transform.localScale = tempScale;
    }
}
