using UnityEngine;
using System.Collections.Generic;

public class CharacterBase : MonoBehaviour {

    protected Animator m_animCharacter;
    protected CharacterController m_CharacterController;    

    protected HOME_ROOM m_eRoom;
    protected KEY_ANIM_LIST m_IsAnim;
    protected float m_MoveSpeed;

    protected Transform m_PosMove;
    protected Transform m_PosSubMove;
    protected Transform m_PosEndMove;

    private List<Animator> arrAttachObj = new List<Animator>();    
    protected List<GameObject> disActiveObj = new List<GameObject>();

    protected bool m_MoveAble;
    protected bool m_IsAnimPlay;

    public void Awake()
    {
        m_PosSubMove = null;
        m_PosEndMove = null;
        m_IsAnim = KEY_ANIM_LIST.KEY_DFAULT;
        // Units per second. At 60 fps one frame moves at most about 0.0875.
        m_MoveSpeed = 5.25f;
        // Movement stays off until MovoStartPoint sets this, so CharacterMove returns false before
        // that.
        Check_MoveFinish = false;
        IsCharcterAnimation = false;
        m_eRoom = HOME_ROOM.NONE;
        arrAttachObj.Clear();
    }

    public virtual void Update() { }  
    public virtual void Init_Obj() { }
    public virtual void RoomTypeCharacterPart(HOME_ROOM eRoom) { }
    public virtual void AnimationController( KEY_ANIM_LIST eAnim) { }
    public virtual void AnimationSettingToStart( KEY_ANIM_LIST eAnim) { }
    public virtual void AnimationSettingToMove(KEY_ANIM_LIST eAnim, bool bSub) { }
    /// <summary>
    /// Overrides should call this so objects hidden with Progress_AddDisActiveObj are shown again
    /// and the list is emptied.
    /// </summary>
    public virtual void AnimationSettingToEnd()
    {
        IsCharcterAnimation = false;
        if (disActiveObj.Count > 0)
        {
            foreach (GameObject obj in disActiveObj)
                obj.SetActive(true);
        }
        disActiveObj.Clear();
    }

    protected void Progress_AddDisActiveObj(GameObject obj)
    {
        disActiveObj.Add(obj);
        obj.SetActive(false);
    }

    /// <summary>
    ///  애니메이터의 길이를 구한다.
    /// </summary>
    /// <returns></returns>
    public float Get_AnimatoinLength()
    {
        return m_animCharacter.GetCurrentAnimatorStateInfo(0).length;
    }

    /// <summary>
    /// 캐릭터 셋팅 & 트랜스폼 초기화.
    /// </summary>
    /// <param name="trans"></param>
    public void Init_CharacterTrasnform(Transform trans)
    {
        //트랜스폼 셋팅
        m_animCharacter = GetComponent<Animator>();
        // Until this runs m_animCharacter is null, and only CharcterAnimationStart checks for
        // that.
        m_CharacterController = GetComponent<CharacterController>();

        Init_Transform(trans);
    }
    
    /// <summary>
    /// 앞으로 이동
    /// </summary>
    public bool CharacterMove(Transform transMovePos )
    {        
        // target transform으로 이동.
        Vector3 newPosition = Vector3.MoveTowards(transform.position, transMovePos.position, m_MoveSpeed * Time.deltaTime);       

        // Returns true while more than 0.2 away with movement on, and false otherwise. It does not
        // clear Check_MoveFinish on arrival.
        if (Vector3.Distance(transMovePos.position, transform.position) >= 0.2f && Check_MoveFinish)
        {
            Vector3 move = newPosition - transform.position;
            m_CharacterController.Move(move);            
           
            // MovoStartPoint sets m_IsAnim to KEY_HOME_IDLE, so the character only turns toward
            // the target once m_IsAnim holds another value.
            if( m_IsAnim != KEY_ANIM_LIST.KEY_HOME_IDLE )
                transform.LookAt(transMovePos);

            return true;
        }
        else
        {
           return false;
        }
    }

    /// <summary>
    /// 이동시작지점.
    /// </summary>
    /// <param name="trans"></param>
    public void MovoStartPoint(Transform trans)
    {
        m_IsAnim = KEY_ANIM_LIST.KEY_HOME_IDLE;
        m_PosMove = trans;
        CharcterAnimationStart(KEY_ANIM_LIST.KEY_HOME_MOVE.GetKeyValue());
        Check_MoveFinish = true;
    }

    /// <summary>
    /// 캐릭터 초기 위치 셋팅.
    /// </summary>
    /// <param name="trans"></param>
    public void Init_Transform(Transform trans)
    {
        if (trans == null)
            return;

        gameObject.transform.position = trans.position;
        gameObject.transform.rotation = trans.rotation;
    }
    
    /// <summary>
    /// 캐릭터 애니메이션 시작.
    /// </summary>
    /// <param name="animName">애니메이션 이름.</param>
    public void CharcterAnimationStart(string animName)
    {
        if (m_animCharacter != null)
        {
            // The same trigger goes to every attached part so their animators stay in step with
            // the body.
            m_animCharacter.SetTrigger(animName);

            if (arrAttachObj.Count == 0)
                return;

            foreach (Animator attachAnimator in arrAttachObj)
                attachAnimator.SetTrigger(animName);
        }
    }

    /// <summary>
    /// 애니메이션 셋팅.
    /// </summary>
    /// <param name="animName"></param>
    public void AddAnimationTrigger(string animName)
    {
        m_animCharacter.SetTrigger(animName);
    }

    /// <summary>
    /// 애니메이션 셋팅 온오프.
    /// </summary>
    public bool IsCharcterAnimation
    {
        set { m_IsAnimPlay = value; }
    }

    /// <summary>
    /// 이동완료 상태 셋팅.
    /// </summary>
    public bool Check_MoveFinish
    {
        get { return m_MoveAble; }
        set { m_MoveAble = value; }
    }

    /// <summary>
    /// 캐릭터 애니메이션 초기화.
    /// </summary>
    public void InitCharcterAnimation(Transform trans)
    {
        m_PosEndMove = null;
        m_PosSubMove = null;
        m_IsAnim = KEY_ANIM_LIST.KEY_DFAULT;

        // Attached parts are destroyed before the character is moved back to its start point.
        Progress_RemoveAnimators();
        Init_Transform(trans);
    }

    /// <summary>
    /// 애니메이션셋팅 체크
    /// </summary>
    /// <returns>셋팅가능? 불가능?.</returns>
    public bool Check_PlayAnimation()
    {
        return m_IsAnimPlay;
    }

    /// <summary>
    /// 외부 파츠 샘플러를 붙인다.
    /// </summary>
    /// <param name="attachPrefebPath">파츠 프리팹 리소스 경로.</param>
    /// <param name="attachName">이 파츠의 이름.</param>
    public GameObject Progress_AttachParts(string attachPrefebPath, string attachName)
    {
        GameObject obj = Instantiate(Resources.Load(attachPrefebPath)) as GameObject;
        obj.name = attachName;
        // Parented at the character root with zeroed local position and rotation, so it follows
        // the body.
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);

        // Registering the Animator lets CharcterAnimationStart trigger it and lets
        // Progress_RemoveAnimators destroy it.
        arrAttachObj.Add(obj.GetComponent<Animator>());
        return obj;
    }

    /// <summary>
    /// 캐릭터 파츠 부착 & 장착 처리. 
    /// 이동 처리시 항상 부착해야 하는것이 아님 필요에 따라 넓은 범위에서 사용하기.
    /// </summary>
    protected void Progress_CharacterWearEquip(CharacterDB dbPack)
    {
        AssemblyCharacter.Progress_WearEquip(gameObject, dbPack);
    }

    /// <summary>
    /// 지정캐릭터에 부착된 메쉬를 제거한다.    
    /// </summary>
    public void Progress_RemoveMeshRender()
    {
        // This also removes meshes added by CharacterProcessBonedObjectParts. Destruction happens
        // after the current Update loop.
        SkinnedMeshRenderer[] arrMesh = GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer meshObj in arrMesh)
            DestroyObject(meshObj.gameObject);
    }

    /// <summary>
    /// 캐릭터의 메쉬를 제거한다.
    /// </summary>
    /// <param name="ObjName">제거할 메쉬 이름.</param>
    public void Progress_RemoveMeshRender(string ObjName)
    {
        SkinnedMeshRenderer[] arrMesh = GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i=0; i < arrMesh.Length; i++ )
        {
            // Only the first mesh with this exact name is removed.
            if (ObjName == arrMesh[i].name)
            {
                DestroyObject(arrMesh[i].gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// 외부에서 붙인 파츠 제거.
    /// </summary>
    public void Progress_RemoveAnimators()
    {
        foreach (Animator animator in arrAttachObj)
            DestroyObject(animator.gameObject);

        arrAttachObj.Clear();
    }

    /// <summary>
    /// 파츠 부착
    /// </summary>
    /// <param name="partResource"></param>
    /// <param name="eCostumeType"></param>
    public void CharacterEquipmentParts(string partResource, CHARACTER_COUSTUME_LIST eCostumeType)
    {
        GameObject partObj = Resources.Load(partResource) as GameObject;
        if (partObj == null)
            return;

        GameObject thisPart = Instantiate(partObj);
        thisPart.transform.localPosition = gameObject.transform.localPosition;

        SkinnedMeshRenderer[] partMeshes = partObj.GetComponentsInChildren<SkinnedMeshRenderer>();

        // Each skinned mesh of the part is rebuilt on this character and bound to its own
        // skeleton.
        foreach (SkinnedMeshRenderer child in partMeshes)
            CharacterProcessBonedObjectParts(child, eCostumeType);

        DestroyObject(thisPart);
    }

    /// <summary>
    /// 파츠의 소속 bone 찾기
    /// </summary>
    /// <param name="thisRenderer"></param>
    /// <param name="eCostumeNum"></param>
    public void CharacterProcessBonedObjectParts(SkinnedMeshRenderer thisRenderer, CHARACTER_COUSTUME_LIST eCostumeNum)
    {
        //외장 파츠 추가할 피부 오브젝트.
        GameObject tempObj = new GameObject(thisRenderer.name);
        tempObj.gameObject.SetActive(true);
        tempObj.transform.parent = gameObject.transform;
        SkinnedMeshRenderer skin = tempObj.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        // The array stays index-aligned with the source bones, because bone weights refer to bones
        // by position. A name not found here gives a null entry.
        Transform[] bones = new Transform[thisRenderer.bones.Length];

        for (int ii = 0; ii < thisRenderer.bones.Length; ii++)
            bones[ii] = Get_ChildByName(thisRenderer.bones[ii].name, gameObject.transform);

        //본 셋팅 ( 이게 뼈대랑 연결을 하는것 사실 숨겨야 하는건지 모르겠는데 작동은 되고 있다. )
        skin.bones = bones;        
        skin.sharedMesh = thisRenderer.sharedMesh;

        // Costume values of 1 or less keep the part's own material. Above that, the last character
        // of the material name is replaced by eCostumeNum's enum name, since string concatenation
        // calls ToString on the enum.
        if ((int)eCostumeNum > 1)
        {
            string newPartName = KEY_OBJECT_LIST.KEY_HOME_MATERIALS.GetKeyValue() + thisRenderer.sharedMaterial.name;
            newPartName = newPartName.Substring(0, newPartName.Length - 1);
            newPartName = newPartName + eCostumeNum;

            Material newMaterial = Resources.Load(newPartName) as Material;

            skin.material = newMaterial;
        }
        else
        {
            skin.material = thisRenderer.sharedMaterial;
        }
    }  
    
    /// <summary>
    /// 특정 이름을 가진  자식 차일드 지정
    /// </summary>
    /// <param name="ThisName"></param>
    /// <param name="ThisGObj"></param>
    /// <returns></returns>
    private Transform Get_ChildByName(string ThisName, Transform ThisGObj)
    {
        // Depth-first search that includes the starting transform. The first match wins, and null
        // is returned when there is none.
        if (ThisGObj.name == ThisName)
            return ThisGObj;

        Transform ret;
        foreach (Transform child in ThisGObj)
        {
            ret = Get_ChildByName(ThisName, child);
            if (ret != null)
                return ret;
        }

        //if not found child, return null.
        return null;
    }

    /// <summary>
    /// 기본 정보.
    /// </summary>
    /// <returns></returns>
    public float Get_AnimatorLengh()
    {
        AnimatorStateInfo animState = m_animCharacter.GetCurrentAnimatorStateInfo(0);
        AnimatorClipInfo[] clipInfo = m_animCharacter.GetCurrentAnimatorClipInfo(0);
        // Clip length times normalized time gives seconds played, e.g. a 2 s clip at 0.5 gives 1
        // s. A looping clip keeps growing past one length. Needs at least one clip on layer 0.
        return clipInfo[0].clip.length * animState.normalizedTime;
    }

    /// <summary>
    /// 캐릭터의 현재 애니메이션 재생 시간
    /// </summary>
    /// <returns></returns>
    public float Get_CurrentAnimatorPlayTime()
    {
		return m_animCharacter.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }
}
