using UnityEngine;

/// <summary>
/// Respawn을 처리하기 위해서 구체적으로 IRespawn을 구현하는 class가 있는 경우
/// IRespawn을 받아서 처리해주는 스크립트
/// </summary>
public class ResetSensor : MonoBehaviour
{
    /// <summary>
    /// Player_0305.prefab 등의 주언을 담당하는 오브젝트가 들어감.
    /// </summary>
    [SerializeField]
    GameObject obj;

    /// <summary>
    /// RiderControll, RunnerControll 등 Respawn 기능을 구현 중인 Class.
    /// </summary>
    [SerializeField]
    IRespawn respawn;

    void Start()
    {
        // The serialized value is replaced at Start, so obj must carry an IRespawn component
        // before any trigger.
        respawn = obj.GetComponent<IRespawn>();
    }

    /// <summary>
    /// 플레이어 리스폰(원상복귀 및 충돌체크 활성화) 함수.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Any collider tagged ResetPlane triggers a respawn.
        if (other.tag == "ResetPlane")
        {
            respawn.Progress_Respawn();
        }
    }

}
