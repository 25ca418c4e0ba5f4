/*
 * Drives one AI rider along a race path. FixedUpdate reads speed and top speed from whichever
 * vehicle controller is attached, then Progress_NavigateAI turns the followed target into throttle
 * and steering and Progress_FeedInput writes them into the controller. Update runs only while the
 * race is in its riding state and not paused: it runs a timed random booster that drains and
 * recharges a gauge, updates a rank weight from the distance to a marker, drives animator
 * parameters and respawns the rider when it stops moving. Sensors, scheduled by
 * Progress_StartRacing, casts rays that set avoidance steering and start overtake coroutines;
 * collision and trigger callbacks handle contacts, jump skills, brake zones and transparency.
 * Init_AiData should run before the goal-in and jump-skill paths, because both read the AIData it
 * stores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RGSK
{
    /// <summary>
    /// Needs a Rigidbody and a Motorbike_Controller on the same object, since many members use
    /// bike_controller directly; Car_Controller is only read for speed and fed inputs.
    /// </summary>
    public class OpponentControl : MonoBehaviour, IRespawn
    {
        /// <summary>
        /// Only DOWNHILL_RIDER_AI changes behaviour: it fetches the Animator in Awake, enables
        /// Progress_Animation, fires the booster effects and starts jump skills.
        /// </summary>
        public enum AIType
        {
            NONE,
            DOWNHILL_RIDER_AI,
            START_KIT_RIDER,
        }

        /// <summary>
        /// FollowingPath offsets the steering target with Perlin wander, while Overtaking uses the
        /// avoidOffset that AttemptOvertake keeps setting.
        /// </summary>
        public enum AiState
        {
            FollowingPath,
            Overtaking
        }

        /// <summary>
        /// Custom keeps the inspector values, and the other three entries overwrite the
        /// sensitivities in Set_Difficulty.
        /// </summary>
        public enum AiDifficulty
        {
            Custom,
            Easy,
            Meduim,
            Hard,

        }
        /// <summary>
        /// Holds default stats until Init_Data rebuilds it from aiData; the boost cap, charge rate,
        /// jump power and bike tuning are all read from it.
        /// </summary>
        private InGameStatData Lvdata = new InGameStatData();
        public AiDifficulty difficulty = AiDifficulty.Hard;

        private AiState aiState;

        /// <summary>
        /// FixedUpdate stops when this is missing, so the rider never drives without Statistics;
        /// its target is the path point being chased.
        /// </summary>
        private Statistics stats;   
        private Car_Controller car_controller;
        private Motorbike_Controller bike_controller;
        private RaceEffectController effectController;
        public MeshTransparentController transparent;
        public Animator animator;
        private Rigidbody opponentRigidBody;

        /// <summary>
        /// Chosen in the inspector and read in Awake, so changing it at runtime does not fetch the
        /// Animator.
        /// </summary>
        [SerializeField]
        private AIType _aiType;

        /// <summary>
        /// accelerationSensitivity scales the gap between required and current speed into throttle:
        /// at 1, a gap of one speed unit already gives full throttle.
        /// </summary>
        [Header("Behaviour")]
        [Range(0, 1)]
        public float accelerationSensitivity = 1;
        /// <summary>
        /// Fraction of throttle that Perlin noise may take away. At 0.1 the multiplier stays
        /// between 0.9 and 1.0.
        /// </summary>
        [Range(0, 1)]
        public float accelerationWander = 0.1f;
        /// <summary>
        /// Sets how fast that throttle noise changes over time. Progress_RandomizeAIBehaviour can
        /// replace it with a random value.
        /// </summary>
        [Range(0, 1)]
        float accelerationFluctationRate = 0.5f;
        /// <summary>
        /// Used in place of accelerationSensitivity whenever the rider is above the required speed,
        /// so it sets how hard the rider brakes.
        /// </summary>
        [Range(0, 1)]
        public float brakeSensitivity = 1;
        /// <summary>
        /// Converts the target angle in degrees into steer input; at 0.01, a target 100 degrees off
        /// the heading gives full lock.
        /// </summary>
        [Range(0, 0.1f)]
        public float steerSensitivity = 0.01f;
        /// <summary>
        /// Half of this becomes avoidanceSteer when a side ray or angled ray hits another racer.
        /// </summary>
        [Range(0, 0.2f)]
        public float avoidanceSensitivity = 0.1f;
        /// <summary>
        /// Largest sideways shift of the steering target along target.right, so 3 gives a range of
        /// about plus or minus 3 units.
        /// </summary>
        [Range(0, 25)]
        public float maxWanderDistance = 3;
        /// <summary>
        /// Time scale of the wander noise; smaller values make the lateral drift slower.
        /// </summary>
        [Range(0, 0.25f)]
        public float wanderRate = 0.1f;
        /// <summary>
        /// Fraction of topSpeed allowed when caution is at its maximum. 0.3 with a top speed of 100
        /// gives 30.
        /// </summary>
        [Range(0, 1)]
        public float cautionSpeed = 0.3f;
        /// <summary>
        /// Lateral offset used while overtaking, on the side away from the car being passed.
        /// </summary>
        [Range(0, 5)]
        public float overtakeStrength = 1.5f;
        /// <summary>
        /// Angle at which caution reaches its maximum, whether that angle comes from heading error
        /// or from spin.
        /// </summary>
        [Range(0, 180)]
        public float cautionAngle = 45;
        /// <summary>
        /// Turns angular speed into an angle compared against cautionAngle: 1.5 rad/s times 30
        /// gives 45, which is already full caution at the default.
        /// </summary>
        public float cautionAmount = 30;
        /// <summary>
        /// Seconds an overtake may last before AttemptOvertake returns to path following.
        /// </summary>
        public float maxOvertakeTime = 5;
        /// <summary>
        /// Countdown to the next automatic boost attempt, reset to a random 2 to 3 seconds.
        /// </summary>
        public float randBoostTime;
        /// <summary>
        /// When false, wanderRate and the throttle noise rate keep their inspector values.
        /// </summary>
        public bool randomBehaviour = true;

        [Space(5)]

        [Header("Sensors")]
        public float sensorHeight;
        /// <summary>
        /// Length of the three forward rays (centre, right-offset and left-offset). Side rays use
        /// sidewayDistance and the 30 degree rays use angleDistance; all start sensorHeight above
        /// the pivot.
        /// </summary>
        public float forwardDistance = 18;
        public float forwardLateralDistance = 1.5f;
        public float sidewayDistance = 2.5f;
        public float angleDistance = 8f;

        [Header("Misc")]
        public float respawnTime = 10;
        Transform target;
        Transform overtakeTarget;
        Vector3 offsetTargetPos;
        Vector3 steerVector;
        Vector3 lastStuckPos;
        float racingTime;
        float overTakeDelay;
        float smoothSteer;
        float newSteer;
        float avoidanceSteer;
        float avoidOffset;
        float randomValue;
        float requiredSpeed;
        float aproachingAngle;
        float spinningAngle;
        float cautionRequired;
        float throttleSensitvity;
        float throttle;
        float targetAngle;
        float stuckTimer;
        float reverseTimer;
        float topSpeed;
        float currentSpeed;
        /// <summary>
        /// Speed cap used while inside a brake zone or when knocked out; each Brakezone the rider
        /// stays in overwrites it with its targetSpeed.
        /// </summary>
        float brakeSpeed = 50;
        float overtakeCounter;
        bool overtakeNow;
        bool reverse;
        bool somethingFront;
        bool somethingLeft;
        bool somethingRight;
        bool brakezone;
        bool canSteer;
        /// <summary>
        /// Set by Progress_GoalIn. After that Update and FixedUpdate zero the velocity and return,
        /// and Sensors does nothing.
        /// </summary>
        bool bGoalIn;
        private DownHillRider downHillRider;

        /// <summary>
        /// boneHandle is the object the booster tail effect is attached to.
        /// </summary>
        [SerializeField]
        public GameObject boneHandle;
        /// <summary>
        /// Seconds of boost left. The gauge is derived from it as boostTime × 20, the inverse of
        /// boostGage × 0.05 at boost start, so a gauge of 40 gives 2 seconds.
        /// </summary>
        private float boostTime = 1.0f;
        public SteveSkill curSkill = SteveSkill.SKILL_NONE;
        /// <summary>
        /// Starts at 40 in Start, is capped at Lvdata.maxPower while charging and must reach 10
        /// before a boost can begin.
        /// </summary>
        public float boostGage;
        bool boostUp;
        /// <summary>
        /// Blocks a second jump skill until Progress_Animation sees the rider land out of the
        /// Jumping state.
        /// </summary>
        private bool isSkillState;
        private EffectObj boosterEff;
        private EffectObj boosterTailEff;
        // Car Rank Marker....

        public PlayerNum aiPlayerNum;
        /// <summary>
        /// Base weight from Set_RankWeight plus 0.01 per unit of flat distance to the rank marker,
        /// reported to the UI every riding frame.
        /// </summary>
        public double dRankWeight;
        public double dRankWeightSourse;
        private AIData aiData;

        /// <summary>
        /// Enabled exactly when the wheel colliders are disabled, for example after a failed skill.
        /// </summary>
        [SerializeField]
        private BoxCollider fixedBoxCollider;
        /// <summary>
        /// Counts down while the rider moves less than 0.05 units per frame and goes back to 2
        /// seconds as soon as it moves.
        /// </summary>
        private float fRemainPosTime = 2.0f;    // 위치체크시간.

        PlayUIManager playScene;
        /// <summary>
        /// Local position from the previous frame, compared in Prgress_OpponentResetCheck.
        /// </summary>
        private Vector3 vecBeforePos;
        /// <summary>
        /// Respawn point. If it carries a GizmoObject its pose is copied on respawn; otherwise the
        /// path tracker's target is used.
        /// </summary>
        private Transform respawnObj;
        private ProgressTracker aiPathData;
        public GameObject rankMakerObj;
        private PlayUIManager uIManager;

        /// <summary>
        /// Controllers and Statistics are stored only when present, so either vehicle type can be
        /// used. randomValue, between 0 and 100, becomes the Perlin row for this rider, so riders
        /// sharing Time.time still wander and vary throttle differently.
        /// </summary>
        void Awake()//Register references for scripts & components
        {
            aiPathData = GetComponent<ProgressTracker>();

            if (GetComponent<Statistics>())
            {
                stats = GetComponent<Statistics>();
            }

            if (GetComponent<Car_Controller>())
            {
                car_controller = GetComponent<Car_Controller>();
            }

            if (GetComponent<Motorbike_Controller>())
            {
                bike_controller = GetComponent<Motorbike_Controller>();
            }

            randomValue = Random.value * 100;

            // For other AI types the animator must come from the inspector, because Start and the
            // other animator calls use it unconditionally.
            if(_aiType == AIType.DOWNHILL_RIDER_AI)
            {
                animator = GetComponent<Animator>();
            }

            opponentRigidBody = GetComponent<Rigidbody>();
            effectController = GetComponent<RaceEffectController>();
            downHillRider = DownHillRider.Instance;
            uIManager = PlayUIManager.Instance;
        }

        /// <summary>
        /// Set_Difficulty and Progress_RandomizeAIBehaviour touch different fields, so their order
        /// does not matter. The integer Random.Range excludes its upper bound, so the idle clip is
        /// one of "Ready01" to "Ready04".
        /// </summary>
        void Start()//Init AI objects & behaviour
        {
            transparent = new MeshTransparentController(Get_SkinnedMeshRenderers());
            Set_Difficulty(difficulty);
            Progress_RandomizeAIBehaviour();

           
            this.animator.Play("Ready0" + Random.Range(1, 5), 0, 0.0f);

            // Booster Gage
            this.boostGage = 40f;
            // The first automatic boost attempt comes 2 to 3 seconds of riding later, because the
            // countdown only runs past Update's state gates.
            Init_RandBoostTime();
            playScene = PlayUIManager.Instance;
        }
        
        /// <summary>
        /// The gates run in order: after the goal the rider is held still; at race start or ending,
        /// outside the riding state, or while paused nothing runs. As a result racingTime counts
        /// only unpaused riding time.
        /// </summary>
        void Update()
        {
            if (bGoalIn)
            {
                opponentRigidBody.velocity = Vector3.zero;
                return;
            }
            if (downHillRider.Check_RacingState(RacingState.Racing_Start) || downHillRider.Check_RacingState(RacingState.Racing_Ending))
            {
                return;
            }

            if (!downHillRider.Check_RacingState(RacingState.Raicng_Riding))
            {
                return;
            }

            if(uIManager.Check_IsPause)
            {
                return;
            }

            racingTime += Time.deltaTime;

            // Mass is set to 200 whenever at least one wheel touches the ground; nothing here sets
            // it back.
            if (Check_IsGround)
            {
                opponentRigidBody.mass = 200;
            }

            // The countdown runs before Progress_Booster, so a boost started here begins draining
            // in the same frame.
            Progress_RandBoostUse();
            Progress_Booster();

            if (rankMakerObj != null)
            {
                // Both positions have y zeroed, so only horizontal distance counts. For example, a
                // base weight of 3 with a marker 150 units away gives 4.5.
                Vector3 playerVector = this.transform.localPosition;
                playerVector.y = 0f;
                Vector3 rankMarker = rankMakerObj.transform.localPosition;
                rankMarker.y = 0f;

                Vector3 distanceVector = rankMarker - playerVector;
                dRankWeight = dRankWeightSourse + distanceVector.magnitude * 0.01f;
                playScene.SetRecordRankWeight(aiPlayerNum, dRankWeight);
            }

            Progress_Animation();
            // The stillness check runs every unpaused riding frame, so a rider held still for 2
            // seconds is respawned.
            Prgress_OpponentResetCheck();
        }

        /// <summary>
        /// When both controllers exist, the bike values are read last and win. In a brake zone or
        /// when knocked out, topSpeed becomes brakeSpeed, which then limits requiredSpeed in
        /// Progress_NavigateAI.
        /// </summary>
        private void FixedUpdate()//Perform driving operations
        {
            if (!stats)
            {
                return;
            }
            if (bGoalIn)
            {
                opponentRigidBody.velocity = Vector3.zero;
                return;
            }
            if (uIManager.Check_IsPause)
            {
                return;
            }
            if ((downHillRider != null) && (downHillRider.Check_RacingState(RacingState.Racing_Start) || downHillRider.Check_RacingState(RacingState.Racing_Ending)))
            {
                opponentRigidBody.velocity = Vector3.zero;
                return;

            }
            if (bGoalIn)
            {
                return;
            }

            if (car_controller)
            {
                currentSpeed = car_controller.currentSpeed;
                topSpeed = (!brakezone && !stats.knockedOut) ? car_controller.topSpeed : brakeSpeed;
            }

            if (bike_controller)
            {
                currentSpeed = bike_controller.currentSpeed;
                topSpeed = (!brakezone && !stats.knockedOut) ? bike_controller.topSpeed : brakeSpeed;
            }

            Progress_NavigateAI();
        }

        /// <summary>
        /// The float Random.Range includes both ends, so the delay is anywhere from 2 to 3 seconds.
        /// </summary>
        private void Init_RandBoostTime()
        {
            randBoostTime = UnityEngine.Random.Range(2.0f, 3.0f);
        }
        /// <summary>
        /// Stores the data and applies its stats to the bike, then both records resetPosition as
        /// the respawn point and moves the rider there.
        /// </summary>
        public void Init_AiData(AIData data, Transform resetPosition)
        {
            aiData = data;
            Init_Data();

            Set_RespawnTransform(resetPosition);
            Set_AiTransform(resetPosition);
        }

        /// <summary>
        /// Engine torque is five times Lvdata.ZTH. Registering this component on the bike
        /// controller lets that controller call back into it.
        /// </summary>
        private void Init_Data()
        {
            this.Lvdata = new InGameStatData(aiData);

            bike_controller.opponentControl = this;
            bike_controller.topSpeed = Lvdata.bikeTopSpeed;
            bike_controller.engineTorque = Lvdata.ZTH * 5;
        }

        /// <summary>
        /// Returns unless both wheels are grounded, so no new inputs are fed while airborne.
        /// Otherwise it caps speed for sharp heading error or spin, offsets the target sideways,
        /// derives throttle from the speed gap and steer from the target angle.
        /// </summary>
        private void Progress_NavigateAI()//Controls the AI vehicle
        {
            if (!Check_Ground())
            {
                return;
            }

            target = stats.target;

            Vector3 selfHeading = transform.forward;
            requiredSpeed = topSpeed;
            aproachingAngle = Vector3.Angle(target.forward, selfHeading);
            spinningAngle = opponentRigidBody.angularVelocity.magnitude * cautionAmount;

            // Example: cautionAngle 45, heading error 20 degrees, spin 0.5 rad/s × 30 = 15; the
            // larger value, 20, gives caution 0.444. With top speed 100 and cautionSpeed 0.3,
            // requiredSpeed becomes 100 − 70 × 0.444 ≈ 69.
            cautionRequired = Mathf.InverseLerp(0, cautionAngle, Mathf.Max(spinningAngle, aproachingAngle));
            requiredSpeed = Mathf.Lerp(topSpeed, topSpeed * cautionSpeed, cautionRequired);

            offsetTargetPos = target.position;
            // PerlinNoise × 2 − 1 maps the noise to about −1..1, so with maxWanderDistance 3 the
            // target drifts up to about 3 units either side. While overtaking, the fixed
            // avoidOffset is used instead.
            float wanderOffset = (aiState == AiState.FollowingPath) ? (Mathf.PerlinNoise(Time.time * wanderRate, randomValue) * 2 - 1) * maxWanderDistance : avoidOffset;
            offsetTargetPos += target.right * wanderOffset;

            // A positive result asks for acceleration and a negative one for braking. Required 60,
            // current 70 and brake sensitivity 1 give −10, clamped to −1, which is full brake.
            throttleSensitvity = (requiredSpeed < currentSpeed) ? brakeSensitivity : accelerationSensitivity;
            throttle = Mathf.Clamp((requiredSpeed - currentSpeed) * throttleSensitvity, -1, 1);
            // The multiplier lies between 1 − accelerationWander and 1, so at Hard difficulty
            // (wander 0) throttle is unchanged.
            throttle *= 1 - accelerationWander + Mathf.PerlinNoise(Time.time * accelerationFluctationRate, randomValue) * accelerationWander;

            steerVector = transform.InverseTransformPoint(offsetTargetPos);
            // Atan2 of the local x and z gives a signed angle in degrees: positive when the target
            // is to the right, 0 straight ahead.
            targetAngle = Mathf.Atan2(steerVector.x, steerVector.z) * Mathf.Rad2Deg;


            // canSteer stays false until two seconds after Progress_StartRacing. During that time
            // each rider is pushed forward by its PlayerNum value × 1.5 as acceleration, so
            // different slots start with different pushes.
            if (canSteer == false)
            {
                this.opponentRigidBody.AddForce(this.transform.forward * ((int)aiPlayerNum) * 1.5f, ForceMode.Acceleration);
            }

            newSteer = (canSteer) ? Get_Steer() : 0;

            // The same signed throttle is passed as motor and brake, and Progress_FeedInput splits
            // it by sign.
            Progress_FeedInput(throttle, throttle, newSteer);//Feed the inputs into the vehicle
        }

        /// <summary>
        /// While boosting, the gauge drains at 20 per second; a gauge of 40 reads 30 after half a
        /// second. When it reaches zero, nitro, effects and the boost animation end. When not
        /// boosting, the gauge recharges at twice powerCharge per second, capped in
        /// Progress_AddBoostGage.
        /// </summary>
        private void Progress_Booster()
        {
            if (boostUp)
            {
                this.boostGage = (boostTime -= Time.deltaTime) * 20.0f;
                if (boostGage <= 0f)
                {
                    boostUp = false;
                    bike_controller.usingNitro = false;

                    Progress_RemoveBoosterEffect();


                    if (boostGage < 0.0)
                    {
                        boostGage = 0f;
                    }

                    this.animator.SetTrigger("BoosterEndTrigger");
                    this.opponentRigidBody.centerOfMass = (new Vector3(0.0f, -0.15f, 0.0f));
                }
                else
                {
                    // Called every Update frame while the boost lasts, so its effect is applied
                    // per frame.
                    bike_controller.UseBoostRigidbody();
                }
            }
            else
            {
                Progress_AddBoostGage(Get_StatBoosterChargePerSeconds() * Time.deltaTime * 2.0f);
            }
        }

        /// <summary>
        /// This is the per-second charge before the doubling in Progress_Booster.
        /// </summary>
        public float Get_StatBoosterChargePerSeconds()
        {
            return Lvdata.powerCharge;
        }

        /// <summary>
        /// Motor keeps only positive throttle and brake only the magnitude of negative throttle:
        /// 0.7 gives motor 0.7 and brake 0, while −0.4 gives motor 0 and brake 0.4. While
        /// reversing, motor is 0, brake is 1 and steer is mirrored. avoidanceSteer is added
        /// afterwards, is not mirrored and is not clamped.
        /// </summary>
        private void Progress_FeedInput(float motor, float brake, float steer)
        {
            //Feed the inputs into the vehicle
            float newMotor = reverse ? 0 : Mathf.Clamp(motor, 0, 1);

            float newBrake = reverse ? 1 : -1 * Mathf.Clamp(brake, -1, 0);

            float newSteer = reverse ? -steer : steer;
            newSteer += avoidanceSteer;

            if (car_controller)
            {
                car_controller.motorInput = newMotor;
                car_controller.brakeInput = newBrake;
                car_controller.handbrakeInput = 0;
                car_controller.steerInput = newSteer;
            }

            if (bike_controller)
            {
                bike_controller.motorInput = newMotor;
                bike_controller.brakeInput = newBrake;
                bike_controller.steerInput = newSteer;
            }
        }

        /// <summary>
        /// The thresholds apply to smoothed steer × 10, so the drift pose and effect start once the
        /// smoothed steer passes 0.04 either way. The sign chooses AniBrake −1 or +1.
        /// </summary>
        private void Progress_Drift(float checkValue)
        {
            if (checkValue < -0.4f )
            {
                animator.SetFloat("Brake", -0.8f);
                animator.SetFloat("AniBrake", -1.0f);
                effectController.Set_DriftEffect(true);
            }
            else if (checkValue > 0.4f)
            {
                animator.SetFloat("Brake", -0.8f);
                animator.SetFloat("AniBrake", 1.0f);
                effectController.Set_DriftEffect(true);
            }
            else
            {
                animator.SetFloat("Brake", 0.0f);
                effectController.Set_DriftEffect(false);
            }
        }

        private void Progress_Animation()
        {
            if (_aiType != AIType.DOWNHILL_RIDER_AI)
            {
                return;
            }
            // Lerp by Time.deltaTime moves smoothSteer only a small fraction toward the input each
            // frame, about 1/60 at 60 fps, which is why the value is scaled by 10 for the
            // animator.
            smoothSteer = Mathf.Lerp(smoothSteer, bike_controller.steerInput, Time.deltaTime);
            animator.SetFloat("Steer", smoothSteer * 10.0f);
            animator.SetBool("IsAir", bike_controller.IsAir);

            Progress_Drift(smoothSteer * 10.0f);
            // Landing out of the Jumping state clears pending skill triggers, plays the landing
            // and clears isSkillState so the next jump trigger can start a skill.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Jumping") && !bike_controller.IsAir)
            {
                Progress_SkillReset();
                animator.SetTrigger("FallToGroundTrigger");
                isSkillState = false;
            }
        }

        /// <summary>
        /// Picks per-rider noise speeds so that riders with the same settings do not wander or vary
        /// throttle in step.
        /// </summary>
        private void Progress_RandomizeAIBehaviour()
        {
            if (!randomBehaviour)
            {
                return;
            }

            wanderRate = Random.Range(0.01f, 0.25f);
            accelerationFluctationRate = Random.Range(0.1f, 1f);
        }

        public void Progress_SkillSuccess()
        {
            animator.SetTrigger("SkillSuccessTrigger");
        }
        /// <summary>
        /// Disabling the wheel colliders enables fixedBoxCollider, and both stay that way until
        /// Set_ActiveWheelColliders(true) is called.
        /// </summary>
        public void Progress_FailSkill()
        {
            curSkill = SteveSkill.SKILL_NONE;
            animator.SetTrigger("FailSkillTrigger");
            Set_ActiveWheelColliders(false);
        }

        /// <summary>
        /// Resetting the counter gives the next overtake its full maxOvertakeTime.
        /// </summary>
        private void Progress_EndOvertake()
        {
            aiState = AiState.FollowingPath;
            overtakeCounter = 0f;
        }

        /// <summary>
        /// The rider is placed at the last node Statistics recorded; the 3 is passed straight to
        /// RaceManager.RespawnRacer.
        /// </summary>
        private void Progress_RespawnRacer()
        {
            stuckTimer = 0f;
            RaceManager.instance.RespawnRacer(transform, stats.lastPassedNode, 3f);
        }

        /// <summary>
        /// Clears every trigger first, so a trigger queued before the reset cannot fire over the
        /// get-up pose.
        /// </summary>
        public void Progress_AIGetUp()
        {
            Progress_AnimationTriggerAllReset();
            animator.SetTrigger("ResetPosTrigger");
        }
        /// <summary>
        /// The timer is not reset after a respawn. It refills only once the rider moves, for
        /// example from the respawn teleport itself, so a respawn that changes nothing is retried
        /// every frame.
        /// </summary>
        private void Prgress_OpponentResetCheck()
        {
            Vector3 vecCurr = this.gameObject.transform.localPosition;

            if ((vecCurr - vecBeforePos).magnitude < 0.05f)
            {
                fRemainPosTime -= Time.deltaTime;
                if (fRemainPosTime < 0.0f)
                {
                    Progress_Respawn();
                }
            }
            else
            {
                fRemainPosTime = 2.0f;
            }
            vecBeforePos = vecCurr;
        }
        /// <summary>
        /// Runs only while the race has started and the rider has neither finished nor been knocked
        /// out. At speed 3 or below the timer grows; after 3 seconds with something ahead it
        /// reverses for 3 seconds, and at respawnTime it respawns.
        /// </summary>
        private void Progress_IsStuck()
        {
            if (!RaceManager.instance)
            {
                return;
            }

            if (RaceManager.instance.raceStarted)
            {
                if (!stats.finishedRace && !stats.knockedOut)
                {
                    stuckTimer = (currentSpeed <= 3) ? stuckTimer += Time.deltaTime : 0;

                    if (stuckTimer >= 3f && !reverse && somethingFront)
                    {
                        StartCoroutine(Reverse());
                    }

                    if (stuckTimer >= respawnTime)
                    {
                        Progress_RespawnRacer();
                    }
                }
            }
        }

        /// <summary>
        /// Steering is held off for 2 seconds; Progress_NavigateAI pushes the rider forward during
        /// that time.
        /// </summary>
        IEnumerator InitSteer()
        {
            canSteer = false;
            yield return new WaitForSeconds(2);
            canSteer = true;
        }

        /// <summary>
        /// Sensors is called by name, first after 5 seconds and then every 0.1 seconds until the
        /// component is disabled or the invoke is cancelled.
        /// </summary>
        public void Progress_StartRacing()
        {
            racingTime = 0;
            animator.SetBool("GameStart", true);
            InvokeRepeating("Sensors", 5, 0.1f);
            StartCoroutine(InitSteer());
        }

        /// <summary>
        /// Besides the triggers, the Boost bool is cleared, so the rider leaves any boost pose.
        /// </summary>
        public void Progress_AnimationTriggerAllReset()
        {
            animator.ResetTrigger("StrateBrakeStartTrigger");
            animator.ResetTrigger("StrateBrakeEndTrigger");
            animator.ResetTrigger("DriftRightStartTrigger");
            animator.ResetTrigger("DriftRightEndTrigger");
            animator.ResetTrigger("DriftLeftStartTrigger");
            animator.ResetTrigger("DriftLeftEndTrigger");
            animator.ResetTrigger("BoosterStartTrigger");
            animator.ResetTrigger("BoosterEndTrigger");
            animator.ResetTrigger("JumpGoTrigger");
            animator.ResetTrigger("FallToGroundTrigger");
            animator.ResetTrigger("NormalJumpingTrigger");
            animator.ResetTrigger("GoalInTrigger");
            animator.ResetTrigger("WinTrigger");
            animator.ResetTrigger("LoseTrigger");
            animator.ResetTrigger("FailSkillTrigger");
            animator.ResetTrigger("SkillSuccessTrigger");
            animator.ResetTrigger("Skill01Trigger");
            animator.ResetTrigger("Skill02Trigger");
            animator.ResetTrigger("Skill03Trigger");
            animator.ResetTrigger("Skill04Trigger");
            animator.ResetTrigger("Skill05Trigger");
            animator.ResetTrigger("Skill06Trigger");
            animator.SetBool("Boost", false);
        }
        /// <summary>
        /// Clears only the skill and fail-skill triggers, leaving movement and boost triggers
        /// untouched.
        /// </summary>
        private void Progress_SkillReset()
        {
            animator.ResetTrigger("FailSkillTrigger");
            animator.ResetTrigger("Skill01Trigger");
            animator.ResetTrigger("Skill02Trigger");
            animator.ResetTrigger("Skill03Trigger");
            animator.ResetTrigger("Skill04Trigger");
            animator.ResetTrigger("Skill05Trigger");
            animator.ResetTrigger("Skill06Trigger");
        }

        /// <summary>
        /// FreezeAll and bGoalIn together stop all motion. The UI call reads aiData.iAIIndex, so
        /// Init_AiData must have run before this.
        /// </summary>
        public void Progress_GoalIn()
        {
            opponentRigidBody.constraints = RigidbodyConstraints.FreezeAll;
            bGoalIn = true;
            animator.SetTrigger("GoalInTrigger");
            downHillRider.AIGoalIn(aiPlayerNum);
            playScene.Progress_RaceGoalInUI(this.aiPlayerNum, this.aiData.iAIIndex);

            this.Progress_RemoveBoosterEffect();
            this.effectController.Set_DriftEffect(false);
        }

        public void Progress_Win()
        {
            animator.SetTrigger("WinTrigger");
        }

        public void Progress_Lose()
        {
            animator.SetTrigger("LoseTrigger");
        }


        // AI Booster
        private void Progress_RandBoostUse()
        {
            // The countdown restarts whether or not Progress_UseBooster accepts the attempt, so a
            // rejected attempt waits another 2 to 3 seconds.
            randBoostTime -= Time.deltaTime;
            if (randBoostTime <= 0.0f)
            {
                Progress_UseBooster();
                Init_RandBoostTime();
            }
        }
        /// <summary>
        /// Clearing the references matters because Progress_UseBooster fires a new effect only when
        /// its field is null.
        /// </summary>
        private void Progress_RemoveBoosterEffect()
        {
            if (boosterEff != null)
            {
                boosterEff.DeadSelf();
                boosterEff = null;
            }
            if (boosterTailEff != null)
            {
                boosterTailEff.DeadSelf();
                boosterTailEff = null;
            }
        }

        // Car Boster Function
        public void Progress_AddBoostGage(float value)
        {
            // Negative values lower the gauge with no lower limit here; only the upper cap
            // Lvdata.maxPower is enforced.
            boostGage = boostGage + value;
            if (boostGage > Lvdata.maxPower)
            {
                boostGage = Lvdata.maxPower;
            }
        }

        /// <summary>
        /// Custom returns before the assignment, so the difficulty field and every tuning value
        /// stay as they were. Easy and Meduim draw a random throttle wander, and Hard sets wander
        /// to 0 for a steady throttle.
        /// </summary>
        public void Set_Difficulty(AiDifficulty _difficulty)
        {
            if (_difficulty == AiDifficulty.Custom)
            {
                return;
            }

            difficulty = _difficulty;

            switch (_difficulty)
            {
                case AiDifficulty.Easy:

                    accelerationSensitivity = 0.5f;
                    brakeSensitivity = 0.5f;
                    accelerationWander = Random.Range(0.5f, 0.75f);
                    break;
                case AiDifficulty.Meduim:

                    accelerationSensitivity = 0.8f;
                    brakeSensitivity = 0.8f;
                    accelerationWander = Random.Range(0.1f, 0.25f);
                    break;
                case AiDifficulty.Hard:

                    accelerationSensitivity = 1;
                    brakeSensitivity = 1;
                    accelerationWander = 0;
                    break;

            }
        }

        /// <summary>
        /// Position is copied in world space but rotation in local space.
        /// </summary>
        public void Set_AiTransform(Transform mTransform)
        {
            transform.position = mTransform.position;
            transform.localRotation = mTransform.localRotation;
        }
        /// <summary>
        /// Fetches the tracker here too, in case this is called before Awake.
        /// </summary>
        public void Set_AIPath(WaypointCircuit aiPath)
        {
            if (aiPathData == null)
            {
                aiPathData = GetComponent<ProgressTracker>();
            }

            aiPathData.SetCircuit(aiPath);
        }

        public void Set_AIPlayerNum(PlayerNum playerNum)
        {
            aiPlayerNum = playerNum;
        }
        public void Set_RespawnTransform(Transform respawnSaveObj)
        {
            this.respawnObj = respawnSaveObj;
        }

        /// <summary>
        /// Forwards the rank to the UI under this rider's PlayerNum.
        /// </summary>
        public void Set_ResultRank(ResultRank resultRank)
        {
            playScene.UpdatePlayerRankUI(resultRank, aiPlayerNum);
        }

        /// <summary>
        /// The box collider is always set to the opposite state of the wheel colliders.
        /// </summary>
        public void Set_ActiveWheelColliders(bool bActive)
        {
            // wheel collider active setting.
            this.bike_controller.frontWheelCollider.gameObject.SetActive(bActive);
            this.bike_controller.rearWheelCollider.gameObject.SetActive(bActive);
            if(bActive)
            {
                this.fixedBoxCollider.gameObject.SetActive(false);
            }
            else
            {
                this.fixedBoxCollider.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// The base weight is reported immediately, so the UI has a value before Update adds the
        /// marker distance.
        /// </summary>
        public void Set_RankWeight(int rankWeight, GameObject rankMarker)
        {
            dRankWeightSourse = rankWeight;
            this.rankMakerObj = rankMarker;
            playScene.SetRecordRankWeight(aiPlayerNum, dRankWeightSourse);
        }
        public void Set_Winnder(bool win)
        {
            if (win)
            {
                Progress_Win();
            }
            else
            {
                Progress_Lose();
            }
        }

        /// <summary>
        /// For example, 10 units per second of velocity gives 27; JumpFly uses this value.
        /// </summary>
        public float Get_CurrentSpeed()
        {
            return opponentRigidBody.velocity.magnitude * 2.7f;
        }

        float Get_DistanceAToB(Vector3 lastPos, Vector3 currPos)
        {
            return Vector3.Distance(lastPos, currPos);
        }

        /// <summary>
        /// Example: a target angle of 30 with sensitivity 0.01 gives 0.3. The sign of currentSpeed
        /// flips steer when moving backwards, and Mathf.Sign(0) is 1.
        /// </summary>
        private float Get_Steer()
        {
            return Mathf.Clamp(targetAngle * steerSensitivity, -1, 1) * Mathf.Sign(currentSpeed);
        }

        public PlayerNum Get_AIPlayerNum()
        {
            return aiPlayerNum;
        }

        private SkinnedMeshRenderer[] Get_SkinnedMeshRenderers()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public bool Check_IsBoost()
        {
            return boostUp;
        }
        public bool Check_IsGoalIn()
        {
            return bGoalIn;
        }

        /// <summary>
        /// True when either wheel collider object is active.
        /// </summary>
        public bool Check_WheelColliderActive()
        {
            return (this.bike_controller.frontWheelCollider.gameObject.activeSelf || this.bike_controller.rearWheelCollider.gameObject.activeSelf);
        }
        /// <summary>
        /// Requires both wheels on the ground, unlike Check_IsGround, which needs only one.
        /// </summary>
        public bool Check_Ground()
        {
            return (this.bike_controller.frontWheelCollider.isGrounded && this.bike_controller.rearWheelCollider.isGrounded);
        }

        /// <summary>
        /// False only when neither wheel touches the ground.
        /// </summary>
        private bool Check_IsGround
        { get
            {
                if (!this.bike_controller.frontWheelCollider.isGrounded && !this.bike_controller.rearWheelCollider.isGrounded)
                {
                    return false;
                }

                return true;
            }
        }
              

        /// <summary>
        /// Refuses while already boosting, at race start or ending, or with a gauge below 10. The
        /// gauge sets the duration: 40 gives 2 seconds. Effects are created only for
        /// DOWNHILL_RIDER_AI, and only when none is already alive.
        /// </summary>
        private void Progress_UseBooster()
        {
            if (Check_IsBoost() || DownHillRider.Instance.Check_RacingState(RacingState.Racing_Start) || DownHillRider.Instance.Check_RacingState(RacingState.Racing_Ending))
            {
                return;
            }

            if (boostGage < 10.0f)
            {
                return;
            }

            boostUp = true;
            bike_controller.usingNitro = true;

            boostTime = boostGage * 0.05f;

            if (_aiType == AIType.DOWNHILL_RIDER_AI)
            {
                animator.SetTrigger("BoosterStartTrigger");

                if (boosterEff == null)
                {
                    boosterEff = EffectMgr.GetInstance().FireEffect(EffectMgr.EFFECT_TYPE.PLAYSCENE_BOOSTER, this.gameObject, Vector3.zero);
                }

                if (boosterTailEff == null)
                {
                    boosterTailEff = EffectMgr.GetInstance().FireEffect(EffectMgr.EFFECT_TYPE.PLAYSCENE_BOOSTER_TAIL, this.boneHandle, Vector3.zero);
                }
            }
        }


        /// <summary>
        /// Each frame within maxOvertakeTime, avoidOffset moves to the side opposite the target: a
        /// car slightly to the right gives −overtakeStrength. The overtake also ends once the
        /// target is more than 90 degrees behind and over 5 units away, or over 20 units away.
        /// </summary>
        IEnumerator AttemptOvertake()
        {
            aiState = AiState.Overtaking;
            overtakeNow = true;

            while (overtakeNow)
            {
                overtakeCounter += Time.deltaTime;

                if (overtakeCounter <= maxOvertakeTime)
                {

#pragma warning disable CS0618 // Type or member is obsolete
                    Vector3 relativePoint = transform.InverseTransformPoint(overtakeTarget.transform.position);
#pragma warning restore CS0618 // Type or member is obsolete
                    float steer = Mathf.Atan2(relativePoint.x, relativePoint.z);
                    avoidOffset = overtakeStrength * -Mathf.Sign(steer);
                }
                else
                {
                    overtakeNow = false;
                    Progress_EndOvertake();
                }

                if (overtakeTarget)
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    if (Vector3.Angle(transform.forward, overtakeTarget.transform.position - transform.position) > 90 && Get_DistanceAToB(overtakeTarget.position, transform.position) > 5)
#pragma warning restore CS0618 // Type or member is obsolete
                    {
                        overtakeNow = false;
                        Progress_EndOvertake();
                    }

                    if (Get_DistanceAToB(overtakeTarget.position, transform.position) > 20)
                    {
                        overtakeNow = false;
                        Progress_EndOvertake();
                    }
                }

                yield return null;
            }
        }

        /// <summary>
        /// For 3 seconds Progress_FeedInput gives full brake, zero motor and mirrored steer;
        /// reverseTimer is reset so the next reverse also lasts 3 seconds.
        /// </summary>
        IEnumerator Reverse()
        {
            reverse = true;

            while (reverse)
            {
                if (reverseTimer < 3)
                {
                    reverseTimer += Time.deltaTime;
                }
                else
                {
                    reverse = false;
                    reverseTimer = 0;
                }

                yield return null;
            }
        }

        /// <summary>
        /// Upward kick = (jumpPower + clamp(0.7 + speed/50, 0, 4)) × timeScale × 1.5. At speed 100
        /// and jumpPower 5 that is (5 + 2.7) × 1.5 = 11.55 at normal time scale, and the forward
        /// kick is 5 × 0.1 + 1 = 1.5.
        /// </summary>
        public void JumpFly()
        {
            float addSpeedForce = 0.7f + Get_CurrentSpeed() / 50;
            addSpeedForce = Mathf.Clamp(addSpeedForce, 0.0f, 4.0f);

            opponentRigidBody.AddForce(transform.up * (Lvdata.jumpPower+addSpeedForce) * Time.timeScale * 1.5f, ForceMode.VelocityChange);
            float forwardSpeed = Lvdata.jumpPower * 0.1f + 1.0f;
            opponentRigidBody.AddForce(transform.forward * forwardSpeed * Time.timeScale, ForceMode.VelocityChange);
        }
        /// <summary>
        /// Clears the flags and avoidance steer on each call. Any ray hit sets a flag, but only
        /// hits on an object whose root has Statistics and whose layer is not "IgnoreCollision"
        /// start overtakes or set avoidance steer. The rays run in the order +30°, −30°, +90°,
        /// −90°, so the last racer hit decides avoidanceSteer.
        /// </summary>
        void Sensors()
        {
            if (Check_IsGoalIn())
            {
                return;
            }

            avoidanceSteer = 0f;
            somethingFront = false;
            somethingLeft = false;
            somethingRight = false;

            Vector3 sensorStartPos = new Vector3(transform.position.x, transform.position.y + sensorHeight, transform.position.z);

            //Front
            RaycastHit hit;

            sensorStartPos = new Vector3(transform.position.x, transform.position.y + sensorHeight, transform.position.z);

            // A racer straight ahead becomes the overtake target; an overtake starts only after 5
            // seconds of racing and when none is running.
            if (Physics.Raycast(sensorStartPos, transform.forward, out hit, forwardDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    overtakeTarget = hit.transform;
                    if (aiState != AiState.Overtaking && !somethingLeft && !somethingRight && racingTime > 5f)
                    {
                        StartCoroutine(AttemptOvertake());
                    }

                    if (hit.distance <= 5)
                    {
                        requiredSpeed *= 0.5f;
                    }

                    somethingFront = true;
                }
                else
                {
                    somethingFront = true;
                }
            }

            // Moves the start point right by forwardLateralDistance for the second forward ray.
            sensorStartPos += transform.right * forwardLateralDistance;
            if (Physics.Raycast(sensorStartPos, transform.forward, out hit, forwardDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    if (hit.distance <= 5)
                    {
                        requiredSpeed *= 0.5f;
                    }

                    somethingFront = true;
                }
                else
                {
                    somethingFront = true;
                }
            }

            // Rebuilds the start point and moves it left for the third forward ray.
            sensorStartPos = new Vector3(transform.position.x, transform.position.y + sensorHeight, transform.position.z);
            sensorStartPos -= transform.right * forwardLateralDistance;
            if (Physics.Raycast(sensorStartPos, transform.forward, out hit, forwardDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    if (hit.distance <= 5)
                    {
                        requiredSpeed *= 0.5f;
                    }

                    somethingFront = true;
                }
                else
                {
                    somethingFront = true;
                }
            }

            sensorStartPos = new Vector3(transform.position.x, transform.position.y + sensorHeight, transform.position.z);

            //Angle further ray
            if (Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(30, transform.up) * transform.forward, out hit, angleDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    avoidanceSteer = -0.5f * avoidanceSensitivity;
                    somethingRight = true;
                }
                else
                {
                    somethingRight = true;
                }
            }

            //Angle further ray
            if (Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(-30, transform.up) * transform.forward, out hit, angleDistance))
            {
                //if hit.collider is in ignore collision layer then ignore
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    avoidanceSteer = 0.5f * avoidanceSensitivity;
                    somethingLeft = true;
                }
                else
                {
                    somethingLeft = true;
                }
            }

            //Right
            if (Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(90, transform.up) * transform.forward, out hit, sidewayDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    avoidanceSteer = -0.5f * avoidanceSensitivity;
                    somethingRight = true;
                }
                else
                {
                    somethingRight = true;
                }
            }

            //Left
            if (Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(-90, transform.up) * transform.forward, out hit, sidewayDistance))
            {
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("IgnoreCollision") && hit.transform.root.GetComponent<Statistics>())
                {
                    avoidanceSteer = 0.5f * avoidanceSensitivity;
                    somethingLeft = true;
                }
                else
                {
                    somethingLeft = true;
                }
            }       
        }

        /// <summary>
        /// Does nothing in BRAKE_MODE_GAME or SLARUM_MODE_GAME. Without a GizmoObject on respawnObj
        /// the rider goes to the path tracker's target with velocity cleared; otherwise
        /// respawnObj's pose is copied and velocity is left as it is.
        /// </summary>
        public void Progress_Respawn()
        {
            if (downHillRider.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME || downHillRider.Get_GameMode() == RIDING_GAME_MODE.SLARUM_MODE_GAME)
            {
                return;
            }

            GizmoObject giz = respawnObj.GetComponent<GizmoObject>();
            if (giz == null)
            {
                transform.localPosition = aiPathData.target.position;
                opponentRigidBody.velocity = Vector3.zero;
            }
            else
            {
                transform.position = respawnObj.transform.position;
                transform.rotation = respawnObj.transform.rotation;
            }

            Progress_AIGetUp();
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.respawnSound, 0.5f);
            EffectMgr.GetInstance().FireEffectByDeadTime(EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_RESPAWN, this.gameObject, 8, Vector3.zero);
        }

        /// <summary>
        /// Disables every Collider on this object and its children, wheel colliders included.
        /// </summary>
        void UpdateGoalInCollider()
        {
            Collider[] foundColliders = transform.GetComponentsInChildren<Collider>();
            foreach (Collider checkCollider in foundColliders)
            {
                checkCollider.enabled = false;
            }

        }
        /// <summary>
        /// A racer hit within 90 degrees of the heading becomes the overtake target even before 5
        /// seconds, but the overtake itself waits until then. Touching an object tagged
        /// "ResetPlane" respawns at once.
        /// </summary>
        private void OnCollisionEnter(Collision other)
        {
            if (other.transform.root.GetComponent<Statistics>())
            {
                if (Vector3.Angle(transform.forward, other.transform.position - transform.position) < 90)
                {
                    overtakeTarget = other.transform;

                    if (racingTime < 5f)
                    {
                        return;
                    }

                    if (aiState != AiState.Overtaking)
                    {
                        StartCoroutine(AttemptOvertake());
                    }
                }
            }
            else if(other.transform.tag == "ResetPlane")
            {
                Progress_Respawn();
            }

            

            
        }

        /// <summary>
        /// A jump trigger starts at most one skill per airborne phase. An empty skill name plays
        /// only the jump, and a "TransparentCheck" zone keeps the meshes transparent until
        /// OnTriggerExit.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {            
            if (other.tag == "JumpTrigger")
            {
                if (_aiType == AIType.DOWNHILL_RIDER_AI)
                {

                    if (this.isSkillState)
                    {
                       return;
                    }
                    animator.SetTrigger("JumpGoTrigger");
                    isSkillState = true;

                    string skillAnimState = aiData.Get_RandSkillName(SKILL_HEIGHT.HIGH);

                    if (skillAnimState != string.Empty)
                    {
                        animator.SetTrigger(skillAnimState);
                        animator.Play(skillAnimState, 0, 0.0f);
                    }
                }
            }

            if (other.tag == "TransparentCheck")
            {
                transparent.TransparentObject(true);
            }
        }

        /// <summary>
        /// Runs on every physics step inside the zone, so brakezone stays true and brakeSpeed
        /// follows that zone's targetSpeed.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            if (other.GetComponent<Brakezone>())
            {
                brakezone = true;
                brakeSpeed = other.GetComponent<Brakezone>().targetSpeed;
            }
        }

        /// <summary>
        /// brakeSpeed keeps the last zone's value, but it is ignored once brakezone is false unless
        /// the rider is knocked out.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            if (other.GetComponent<Brakezone>())
            {
                brakezone = false;
            }

            if (other.tag == "TransparentCheck")
            {
                transparent.TransparentObject(false);
            }
        }
    }
}
