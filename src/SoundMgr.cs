using UnityEngine;

public class SoundMgr : MonoBehaviour {

    /// <summary>
    /// Set only in Awake, so Instance is null until this object has woken, and a later SoundMgr
    /// overwrites it.
    /// </summary>
    private static SoundMgr instance = null;

    public static SoundMgr Instance
    {
        get 
        {
            return instance; 
        }
    }

    void Awake()
    {
        instance = this;

        // Needs an AudioSource on the same GameObject. Any source assigned in the Inspector is
        // replaced here.
        myAudio = GetComponent<AudioSource>();
    }
    
    [Header("캐릭터 선택")]
    public AudioClip charSelectSound;
    
    [Header("운동 사운드")]
    public AudioClip steminaSound;              // 근지구력
    public AudioClip cyclesSound;               // 사이클
    public AudioClip trampolineSoundST;         // 방방 - 스티브
    public AudioClip trampolineSoundDE;         // 방방 - 드비토
    public AudioClip trampolineSoundMA;         // 방방 - 마리에

    [Header("홈 공통 사운드")]
    public AudioClip office_Task_Finish;        // 업무 완료 사운드
    public AudioClip completeExcercise;         // 운동 완료
    public AudioClip restComplete;              // 휴식 완료
    public AudioClip street_Dog;                // 개 지나가는 사운드
    public AudioClip popup_LevelUp;

    [Header("스티브 오피스 사운드")]
    public AudioClip videoMeetingST;            // 화상회의
    public AudioClip dailyWorkST;               // 일일 업무
    public AudioClip ideaWorkST;                // 아이디어 업무
    public AudioClip steve_Office_Phone;        // 스티브 관련 사무실 전화 사운드

    [Header("스티브 홈 사운드")]
    public AudioClip rcCarST;                   // 알씨카
    public AudioClip dronST;                    // 드론

    [Header("마리에 오피스 사운드")]
    public AudioClip photographicMA;            // 촬영
    public AudioClip clothCutMA;                // 옷본 뜨기
    public AudioClip ironingMA;                 // 옷 다림질
    public AudioClip sewingMA;                  // 옷 재봉

    [Header("마리에 홈 사운드")]
    public AudioClip sleepMA;
    public AudioClip catPlayMA;                 // 고양이와 놀기

    [Header("드비토 오피스 사운드")]
    public AudioClip knifeRepairDE;             // 칼갈기
    public AudioClip slicingVegetablesDE;       // 채소 조각내기
    public AudioClip cookingSoupDE;             // 수프 만들기
    public AudioClip cookingPastaDE;            // 파스타 만들기
    public AudioClip juicingDE;                 // 쥬스 만들기

    [Header("드비토 홈 사운드")]
    public AudioClip sleepDE;                   // 낮잠
    public AudioClip eatDeliveryCoolDE;         // 배달음식 먹기
    public AudioClip ukuleleDE;                 // 우쿨렐레
    public AudioClip flowerManageDE;            // 꽃 손질 하기
    public AudioClip basketBallDE;              // 잠깐 농구

    [Header("인벤토리 - 사운드")]
    public AudioClip enchantSound;              // 옵션 조합하기
    public AudioClip itemRepairSound;           // 장비 업그레이드하기
    public AudioClip buySound;                  // 장비 구매하기

    [Header("홈 - 사운드")]
    public AudioClip racingStartbus;            // 레이싱 탑승 가능한 버스 몬스터
    public AudioClip homeSwipe;

    [Header("레이스 - 준비 사운드")]
    public AudioClip countDownGo;
    public AudioClip countDownConting;

    [Header("레이스 - 자전거 사운드")]
    public AudioClip bikeCrashDevito;           // 드비토 충돌
    public AudioClip bikeCrashMarie;            // 마리에 충돌
    public AudioClip bilkeCrashSteve;           // 스티브 충돌
    public AudioClip bikeCrashSound;            // 자전거 충돌
    public AudioClip bikeLandingSound;          // 점프착지
    public AudioClip driftSound;                // 코너링 드리프트

    [Header("레이스 - 스킬 사운드")]
    public AudioClip skill1990;                 // 모르겠는데 스킬
    public AudioClip skillAllEars;              // 올이아스
    public AudioClip skillRightKick;            // 우클릭킥
    public AudioClip skillRoller;               // 롤러

    public AudioClip skillSuperMan;             // 수퍼맨펀치
    public AudioClip skillThomas;               // 궁극기
    
    [Header("레이스 - 스킬 성공 사운드")]
    public AudioClip skillSuccessDevito;        // 스킬 성공 소리 드비토
    public AudioClip skillSuccessMarie;         // 스킬 성공 소리 마리에
    public AudioClip skillSuccessSteve;         // 스킬 성공 소리 스티브

    [Header("레이스 - 종료 사운드")]
    public AudioClip singleWin;                 // 단판 승리
    public AudioClip singleLose;                // 단판 패배
    public AudioClip droppedWhileRacing;        // 낙오 패배

    [Header("레이스 - 기타")]
    public AudioClip respawnSound;              // 리스폰
    public AudioClip stunSound;                 // 스턴

    [Header("UI - 버튼")]
    public AudioClip touchSound;                // 터치
    public AudioClip menuButton;                // 메뉴 눌렀을때
    public AudioClip popupSound;                // 팝업
    public AudioClip clickSound;                // 클릭

    [Header("미사용이거나 애매함")]
    public AudioClip rewardPopupSound;          // 팝업 버튼 풀강화에 쓸려나 미사용중
    public AudioSource myAudio;

    /// <summary>
    /// Resets the source to full volume so a lower value set by the other overload does not carry
    /// over to this clip.
    /// </summary>
    public void PlayOneShot(AudioClip audioClip)
    {
        myAudio.volume = 1f;
        myAudio.PlayOneShot(audioClip);
    }

    /// <summary>
    /// The volume belongs to the shared source, not to this clip, so it also changes clips from
    /// this source that are still playing.
    /// </summary>
    public void PlayOneShot(AudioClip audioClip, float volume)
    {
        myAudio.volume = volume;
        myAudio.PlayOneShot(audioClip);
    }

    public void Stop()
    {
        myAudio.Stop();
    }
}
