/*
 * Reads rank markers a racer passes. On entering a trigger on the RankMarker layer, it decodes the
 * marker's number from the marker's y scale and hands it, with the marker object, to the first
 * assigned controller: the rider, then the AI, then the runner.
 */
using UnityEngine;

/// <summary>
/// 각 선수 오브젝트에 들어가는 랭크체크용 스크립트.
/// </summary>
public class RankMakerCenser : MonoBehaviour
{
    [SerializeField]
    private RiderControll riderSteve = null;

    [SerializeField]
    private RGSK.OpponentControl riderAI = null;

    [SerializeField]
    private RunnerControll runner;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("RankMarker"))
        {
            // Reverses RankMarkerObj's encoding of y = 1 + 0.001 × n. For example, y 1.005 becomes
            // 1005.0, then 1005 and then weight 5. Convert.ToInt32 rounds to the nearest integer,
            // so a float such as 1004.9999 still gives 1005.
            float tempMarkerVal = other.gameObject.transform.localScale.y;                  //마커 y스케일 값을 넣어줌. = (1.001 ~ 2.00) 마커 세팅값
            tempMarkerVal *= 1000;      //1000을 곱해줌. = (1001~2000)
            int iRankWeight = System.Convert.ToInt32(tempMarkerVal);
            iRankWeight -= 1000;        //1000을 빼줌. = (1~1000)

            if (riderSteve != null)
            {
                riderSteve.Set_RankWeight(iRankWeight, other.gameObject);
            }
            else if (riderAI != null)
            {
                riderAI.Set_RankWeight(iRankWeight, other.gameObject);
            }
            else if (runner != null)
            {
                runner.SetRankWeight(iRankWeight, other.gameObject);
            }
        }
    }
}
