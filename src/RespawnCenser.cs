/*
 * Tracks which save point a racer passed. On entering a trigger on the SavePoint layer it passes
 * that point to the first assigned controller: the rider, then the AI, then the runner. The AI
 * controller receives the Transform and the other two receive the GameObject.
 */
using UnityEngine;

/// <summary>
/// 플레이어/AI 현재 주행노선 체크감지. (미래에는 리펙필수 Respawn에 대해서... 너무 다방면으로 사용이 되고있음.)
/// </summary>
public class RespawnCenser : MonoBehaviour
{
    [SerializeField]
    private RiderControll riderSteve = null;

    [SerializeField]
    private RGSK.OpponentControl riderAI = null;

    [SerializeField]
    private RunnerControll runner;

    void OnTriggerEnter( Collider other )
    {
        if( other.gameObject.layer == LayerMask.NameToLayer("SavePoint") )
        {
            if( riderSteve != null )
            {
                riderSteve.Set_RespawnTransform( other.gameObject );
            }
            else if( riderAI != null )
            {
                riderAI.Set_RespawnTransform( other.transform );
            }
            else if( runner != null)
            {
                runner.SetRespawnObj( other.gameObject );
            }
        }
    }
}
