/*
 * Scene-wide singleton that shows play-scene tutorial panels on request and picks a pose image
 * name. Awake maps PLAYSCENE_TUTO integer values to the serialized panel objects. PlayTutorial
 * activates the panel for a given value. GetMrLeeImgPath returns a name whose number differs from
 * the one returned by the previous call.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialMgrPlay : MonoBehaviour {
	public static TutorialMgrPlay Instance;

    [SerializeField] public GameObject playSceneTuto00;
    [SerializeField] public GameObject playSceneTuto01;
    [SerializeField] public GameObject playSceneTuto02;
    [SerializeField] public GameObject playSceneTuto03;
    [SerializeField] public GameObject playSceneTuto04;
    [SerializeField] public GameObject playSceneTuto05;
    [SerializeField] public GameObject playSceneTuto06;
    [SerializeField] public GameObject playSceneTuto07;
    [SerializeField] public GameObject playSceneTuto08;
    [SerializeField] public GameObject playSceneTuto09;
    [SerializeField] public GameObject playSceneTuto10;
    [SerializeField] public GameObject playSceneTuto11;
    [SerializeField] public GameObject playSceneTuto12;
    [SerializeField] public GameObject playSceneTuto13;
    [SerializeField] public GameObject playSceneTuto14;
    [SerializeField] public GameObject playSceneTuto15;
    [SerializeField] public GameObject playSceneTuto16;
    [SerializeField] public GameObject playSceneTuto17;
    [SerializeField] public GameObject playSceneTuto18;
    [SerializeField] public GameObject playSceneTuto19;
    [SerializeField] public GameObject playSceneTuto20;
    [SerializeField] public GameObject playSceneTuto21;
    [SerializeField] public GameObject playSceneTuto22;
    [SerializeField] public GameObject playSceneTuto23;
    [SerializeField] public GameObject playSceneTuto24;
    [SerializeField] public GameObject playSceneTuto25;
    [SerializeField] public GameObject playSceneTuto26;

    //미스터리 이미지 패스 받아오기 임시 변수들
    private int iMrLeeCount = 1;

    private Dictionary<int, GameObject> dicTutorial = new
        Dictionary<int, GameObject>();



	void Awake()
	{
		Instance = this;

        // Keys are the enum's integer values, one above the field's number (playSceneTuto00 at key
        // 1). Ten panels are registered, and Dictionary.Add throws on a repeated key, so each key
        // may appear only once.
        dicTutorial.Add(1, playSceneTuto00);
        dicTutorial.Add(2, playSceneTuto01);
        dicTutorial.Add(16, playSceneTuto15);
        dicTutorial.Add(17, playSceneTuto16);
        dicTutorial.Add(18, playSceneTuto17);
        dicTutorial.Add(19, playSceneTuto18);
        dicTutorial.Add(20, playSceneTuto19);
        dicTutorial.Add(21, playSceneTuto20);
        dicTutorial.Add(22, playSceneTuto21);
        dicTutorial.Add(27, playSceneTuto26);
	}
    void Update()
    {
        // Searches the scene by name on every frame.
        GameObject colTutoTrigger = GameObject.Find("Collider_TutorialTrigger");
        if (colTutoTrigger != null)
            colTutoTrigger.SetActive(true);
    }

    public void PlayTutorial( PLAYSCENE_TUTO tuto )
    {
        int id = (int)tuto;

        // Values with no registered panel return quietly instead of throwing.
        if( !dicTutorial.ContainsKey( id ) )
        {
            return;
        }

        // Panels are only switched on here; nothing in this class hides them again.
        dicTutorial[id].gameObject.SetActive(true);
    }
    public string GetMrLeeImgPath()
    {
        int iMrLeeTempCount = 0;
        // The loop runs once unless the draw equals the last result. In that case i is stepped
        // back and it draws again. Random.Range(1,4) yields 1 to 3, so if the last value was 1 it
        // keeps drawing until it gets 2 or 3.
        for(int i=1;i<=1;i++){
            iMrLeeTempCount = UnityEngine.Random.Range(1,4);
            //중복일 경우
            if(iMrLeeCount == iMrLeeTempCount){
                //다시 돌릴 수 있도록 w(T-T)w
                i = i-1;
            }
        }
        // Remembered so the next call avoids it. It starts at 1, so the first call returns 2 or 3.
        iMrLeeCount = iMrLeeTempCount;
        // For example, a draw of 3 gives boss_01_pose_L03.
        return "boss_01_pose_L0"+ iMrLeeCount.ToString();
    }
}
