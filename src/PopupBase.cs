/*
 * Base for popups that supplies the Unity lifecycle methods and one handler per controller key as
 * empty virtual methods, so a subclass overrides only what it needs. Progress_EventStart does
 * nothing here, so a subclass overrides it to route keys to its handlers.
 */
using UnityEngine;

public class PopupBase : MonoBehaviour, PSKeyBase
{
    public GameObject mObjBlack;
    public BaseScene mParentScene;

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Progress_EventStart(PSKEY_LIST eKey)
    {
    }

    public virtual void PS4UDRL(PSKEY_LIST eKey)
    {
    }

    public virtual void PS4R1()
    {
    }

    public virtual void PS4L1()
    {
    }

    public virtual void PS4R2()
    {
    }

    public virtual void PS4L2()
    {
    }

    public virtual void PS4O()
    {
    }

    public virtual void PS4X()
    {
    }

    public virtual void PS4Square()
    {
    }

    public virtual void PS4Triangle()
    {
    }
}
