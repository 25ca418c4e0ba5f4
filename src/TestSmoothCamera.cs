using UnityEngine;

public class TestSmoothCamera : MonoBehaviour
{
    //자전거
    public Transform bike;
    //자전거와 카메라사이의 거리
    public float distance;
    // 자전거 위에 카메라를 위치시키는 높이
    public float height;
    //카메라의 회전 움직임을 제어할 변수
    public float rotationDamping;
    //카메라의 높이 움직임을 제어할 변수
    public float heightDamping;


    //A 키를 누르면 횡으로 회전시킬 변수
    public bool rotate = false;
    //자전거의 y축 각도를 저장할 변수
    float yAngle;

    public void SetBikeInfo(GameObject bikeObj)
    {
        // bike must be set before the first LateUpdate or FixedUpdate.
        bike = bikeObj.GetComponent<Transform>();
    }

    void Update()
    {
    }

    //모든 연산을 종료한 다음에 카메라를 추적시키기 위해 LateUpdate를 사용
    void LateUpdate()
    {
        //카메라를 부드럽게 추적시키기 위해 Mathf.LerpAngle함수로 구해진 회전각을 구한 다음 오일러각으로 변환
        //자전거의 오일러 회전각을 구하고, 변수 적용
        float wantedRotationalAngle = yAngle;
        float wantedHeight = bike.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // damping * deltaTime is the lerp fraction each frame. Damping 3 at 0.02 seconds covers 6%
        // of the gap. Any fraction of 1 or more snaps straight to the target.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationalAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        //카메라의 위치는 쿼터니언 * 벡터(distance) 만큼 후퇴하고, y는 계산으로 구해진 높이를 그대로 적용

        Vector3 vecPos = bike.position;
        // The camera sits distance behind the bike along the eased yaw. Height is set separately
        // from the eased value.
        vecPos -= currentRotation * Vector3.forward * distance;
        vecPos.y = currentHeight;

        transform.position = vecPos;

        transform.LookAt(bike);
    }

    void FixedUpdate()
    {
        // The yaw target is sampled at the physics step, and LateUpdate eases toward it.
        yAngle = bike.eulerAngles.y;
    }
}
