/*
 * Holds the course's start slots and start fence as a scene-wide singleton and hands out start
 * transforms. Each StartPosition pairs a transform with a haveRider flag. GetStartPosition(int)
 * and GetRandomStartPosition set that flag, and the fallback in the PlayerNum overload takes the
 * first unflagged slot, so the order of these calls decides which slot a rider gets. GameStart
 * fires a spark effect on the fence and plays its opening animation.
 */
using UnityEngine;

[System.Serializable]
public class StartPosition{
    public Transform startPosition;
    /// <summary>
    /// Marks a slot as taken; the fallback and random paths read it to skip occupied slots.
    /// </summary>
    public bool haveRider = false;
}

public class CourseMapInfo : MonoBehaviour {
    public static CourseMapInfo Instance;

    //출발 대기시 처리할 것
    [SerializeField]
    private GameObject startFanceObj = null;

    //출발지점 // 4명
    [SerializeField]
    private StartPosition[] startPositions = new StartPosition[4];



    void Awake()
    {
        Instance = this;
    }

    public void GameStart()
    {
        //begin another animation
        if (startFanceObj == null)
            return;

        EffectMgr.GetInstance().FireEffectByDeadTime(EffectMgr.EFFECT_TYPE.PLAYSCENE_START_SPARK, startFanceObj, 4);
        //animation time is 4 seconds
        //provide effects
        startFanceObj.GetComponent<Animator>().Play("start_fance", 0, 0);
    }

    public Transform GetStartPosition(int index)
    {
        try {
            // An index outside the array, or a null entry, throws and lands in the catch, which
            // hands out slot 0; for example, index 4 with four slots gives slot 0.
            startPositions[index].haveRider = true;
            return startPositions[index].startPosition;
        }
        catch {
            startPositions[0].haveRider = true;
            return startPositions[0].startPosition;
        }

    }

    public Transform GetStartPosition(PlayerNum num)
    {
        try {
            // The enum's integer value is treated as 1-based, so a value of 1 selects index 0.
            // This path does not set haveRider.
            return startPositions[(int)num - 1].startPosition;
        }
        catch {
            //not specified...
            foreach (StartPosition startPosition in startPositions)
            {
                if (!startPosition.haveRider)
                {
                    startPosition.haveRider = true;
                    return startPosition.startPosition;
                }
            }

            // Reached when every slot is already flagged.
            return null;
        }
    }

    //temp code
    public Transform GetRandomStartPosition()
    {
        int maxLength = startPositions.Length;
        // With every slot taken (a full grid), any slot is given; else it keeps drawing until it
        // hits a free slot, then marks it taken.
        if( System.Array.TrueForAll( startPositions, slot => slot.haveRider ) )
            return startPositions[ Random.Range( 0, maxLength ) ].startPosition;
        while( true )
        {
            // Integer Random.Range excludes its upper bound, so with four slots this draws 0 to 3.
            int randomNum = Random.Range( 0, maxLength );
            if( !startPositions[ randomNum ].haveRider )
            {
                startPositions[randomNum].haveRider = true;
                return startPositions[randomNum].startPosition;
            }
        }
    }
}
