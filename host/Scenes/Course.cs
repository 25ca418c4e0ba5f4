using DownHillMasters.AnimationState;
using RGSK;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// A race course (stage maps and Grand Prix courses World_0..World_9, the free-ride course
        /// World_10), loaded beside the race scene: CourseMapInfo with the start fence and four start
        /// positions, the AI path, the rank markers (layer RankMarker, numbered by RankMarkerList),
        /// a save point (layer SavePoint), a road wall, the reset plane, a jump trigger, the goal
        /// line and the two BGM sources. Everything lies within a few metres, as art is blank.
        /// </summary>
        [Scene("World_0"), Scene("World_1"), Scene("World_2"), Scene("World_3"), Scene("World_4"), Scene("World_5")]
        [Scene("World_6"), Scene("World_7"), Scene("World_8"), Scene("World_9"), Scene("World_10")]
        private static void BuildCourse()
        {
            var course = Make<CourseMapInfo>("CourseMapInfo");
            GameObject fence = Make("StartFence", course.transform);
            fence.AddComponent<Animator>();
            Wire(course, ("startFanceObj", fence));
            var starts = new StartPosition[4];
            for (int i = 0; i < starts.Length; i++)
            {
                Transform start = Make("StartPosition_0" + (i + 1), course.transform).transform;
                start.localPosition = new Vector3(i * 2f - 3f, 0f, 0f);
                starts[i] = new StartPosition { startPosition = start };
            }
            Wire(course, ("startPositions", starts));
            Make<WaypointCircuit>("AIPath");

            var markers = Make<RankMarkerList>("RankMarkerList");
            for (int i = 1; i <= 5; i++)
            {
                var marker = Make<RankMarkerObj>("Marker" + i, markers.transform);
                marker.transform.localPosition = new Vector3(0f, 0f, i * 2f);
                marker.gameObject.layer = LayerMask.NameToLayer("RankMarker");
                marker.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            }
            var save = Make<GizmoObject>("SavePoint_01");
            save.transform.localPosition = new Vector3(0f, 0f, 5f);
            save.gameObject.layer = LayerMask.NameToLayer("SavePoint");
            save.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            Make<BoxCollider>("RoadWall").tag = "RoadWall";
            Make<BoxCollider>("ResetPlane").tag = "ResetPlane";
            var jump = Make<BoxCollider>("JumpTrigger");
            jump.tag = "JumpTrigger";
            jump.isTrigger = true;
            var goal = Make<GoalIn>("GoalLine");
            goal.transform.localPosition = new Vector3(0f, 0f, 12f);
            goal.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            Make<AudioSource>("AudioBGM");
            Make<AudioSource>("AudioBGM2");
        }

        [Prefab(Defines.StrRiderModelPath.SteveRiderSetup), Prefab(Defines.StrRiderModelPath.DevitoRiderSetup)]
        [Prefab(Defines.StrRiderModelPath.MarieRiderSetup)]
        private static GameObject BuildRider(string path)
        {
            return Rider(System.IO.Path.GetFileName(path)).gameObject;
        }

        /// <summary>
        /// A player's bike (Steve's, Devito's or Marie's model setup): RiderControll with its
        /// rigidbody, animator (the riding, jump, trick, crash and goal states), effects, AI-path
        /// tracker, wheel colliders, crash sensors on three sides, the rank, save-point and reset
        /// sensors, and the goal collider (tag RiderGoalInCollider). Its respawn point until a save
        /// point is passed is where it is.
        /// </summary>
        private static RiderControll Rider(string name)
        {
            GameObject root = Make(name);
            root.tag = "Player";
            root.layer = LayerMask.NameToLayer("Player");
            root.AddComponent<Rigidbody>();
            root.AddComponent<Animator>().runtimeAnimatorController = RaceKit.Controller(typeof(RiderStandByState),
                typeof(ridePedalingState), typeof(BoosterModeState), typeof(StrateBrakeState), typeof(JumpReadyState),
                typeof(JumpStartState), typeof(JumpingState), typeof(JumpEndState), typeof(SteveSkill01State),
                typeof(SteveSkill02State), typeof(SteveSkill03State), typeof(SteveSkill04State), typeof(SteveSkill05State),
                typeof(SteveSkill06State), typeof(SteveSkill07State), typeof(SteveSkill08State), typeof(SteveSkill09State),
                typeof(SteveSkill10State), typeof(SkillEndState), typeof(SkillSuccess), typeof(CrashNormalState),
                typeof(damageLeftState), typeof(BikeFallCritialState), typeof(GoalInState), typeof(WinState));
            var effects = root.AddComponent<RaceEffectController>();
            effects.driftEffect = new[] { Make("DriftEffect", root.transform, false), Make("DriftEffectHighSpeed", root.transform, false) };
            root.AddComponent<ProgressTracker>();
            root.AddComponent<SWS.splineMove>();
            root.AddComponent<Statistics>();
            var rider = root.AddComponent<RiderControll>();
            rider.steerRateCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.2f));
            rider.simpleCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            rider.curSkillDataInfo = new SkillDataInfo();
            rider.effHighSpeed = Make<EffectObj>("PLAYSCENE_RIDE_HIGH_SPEED", root.transform).gameObject;
            rider.brakeEffect = Make<EffectObj>("PLAYSCENE_RIDE_BRAKE_HIGH", root.transform).gameObject;
            rider.respawnObj = Make<GizmoObject>("RespawnObj", root.transform).gameObject;
            foreach (string wheel in new[] { "front", "back" })
            {
                GameObject parent = Make(wheel + "WheelObjParent", root.transform);
                Wire(rider, (wheel + "WheelObjParent", parent));
                Wire(rider, (wheel + "WheelCol", Make<WheelCollider>(wheel + "WheelCollider", parent.transform)));
            }
            foreach (RiderCrashSide side in new[] { RiderCrashSide.CrashSide_Right, RiderCrashSide.CrashSide_Left, RiderCrashSide.CrashSide_Front })
            {
                string sensorName = side.ToString().Substring("CrashSide_".Length).ToLower() + "ColliderCenser";
                var sensor = Make<RiderCrashSensor>(sensorName, root.transform);
                sensor.crashSide = side;
                sensor.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                Wire(sensor, ("riderObj", rider));
                Wire(rider, (sensorName, sensor.gameObject));
            }
            Sensors(root, "riderSteve", rider, "Rider");
            return Fill(rider);
        }

        [Prefab(Defines.StrRiderModelPath.SteveRunnerSetup), Prefab(Defines.StrRiderModelPath.DevitoRunnerSetup)]
        [Prefab(Defines.StrRiderModelPath.MarieRunnerSetup)]
        private static GameObject BuildRunner(string path)
        {
            return Runner(System.IO.Path.GetFileName(path)).gameObject;
        }

        /// <summary>
        /// A player carrying the bike after a critical crash: RunnerControll with its rigidbody,
        /// animator (run, jump, arrival and ceremony states), ground wheel, sound, the rank, save-point
        /// and reset sensors, and the goal collider (tag RunnerGoalInCollider). Its respawn point
        /// until a save point is passed sits at its own origin.
        /// </summary>
        private static RunnerControll Runner(string name)
        {
            GameObject root = Make(name);
            root.AddComponent<Rigidbody>();
            root.AddComponent<Animator>().runtimeAnimatorController = RaceKit.Controller(typeof(RunState),
                typeof(RunnerJumpStart), typeof(RunnerJumpAirState), typeof(RunnerJumpEndState), typeof(RunArrivalState),
                typeof(RunCeremonyState));
            var runner = root.AddComponent<RunnerControll>();
            runner.forGroundCollider = Make<WheelCollider>("GroundCollider", root.transform);
            runner.runnerSound = Make<AudioSource>("RunnerSound", root.transform);
            runner.respawnObj = Make("RespawnObj", root.transform);
            Sensors(root, "runner", runner, "Runner");
            return runner;
        }

        /// <summary>
        /// An AI rider (by body: Steve's, Devito's, Marie's look): OpponentControl of the downhill
        /// rider type with the kit's bike controller, statistics and path tracker, its animator (the
        /// AI riding, trick and crash states), the rank and save-point sensors, and its collider
        /// tagged AI, which the goal line reads.
        /// </summary>
        [Prefab("Prefabs/AI/AI_Steve"), Prefab("Prefabs/AI/AI_Devito"), Prefab("Prefabs/AI/AI_Marie")]
        private static GameObject BuildAI(string path)
        {
            GameObject root = Make(System.IO.Path.GetFileName(path));
            root.tag = "AI";
            root.AddComponent<BoxCollider>();
            root.AddComponent<Rigidbody>();
            Animator animator = root.AddComponent<Animator>();
            animator.runtimeAnimatorController = RaceKit.Controller(typeof(AIRideBikeState), typeof(AICrashNormalState),
                typeof(AISkillJumpStartState), typeof(AiSkill01JumpStartState), typeof(AiSkill02JumpStartState),
                typeof(AiSkill03JumpStartState), typeof(AiSkill04JumpStartState), typeof(AiSkill05JumpStartState),
                typeof(AiSkill06JumpStartState), typeof(AISkill01State), typeof(AIJumpEndState), typeof(AISkillSuccess),
                typeof(DriftLeftAI), typeof(DriftRightAI));
            root.AddComponent<Statistics>();
            root.AddComponent<ProgressTracker>();
            var bike = root.AddComponent<Motorbike_Controller>();
            bike.frontWheelCollider = Make<WheelCollider>("FrontWheelCollider", root.transform);
            bike.rearWheelCollider = Make<WheelCollider>("RearWheelCollider", root.transform);
            root.AddComponent<RaceEffectController>().driftEffect = new[] { Make("DriftEffect", root.transform, false), Make("DriftEffectHighSpeed", root.transform, false) };
            var ai = root.AddComponent<OpponentControl>();
            Wire(ai, ("_aiType", OpponentControl.AIType.DOWNHILL_RIDER_AI));
            ai.animator = animator;
            ai.boneHandle = Make("BoneHandle", root.transform);
            Wire(ai, ("fixedBoxCollider", Make<BoxCollider>("FixedBoxCollider", root.transform)));
            ai.transform.Find("FixedBoxCollider").gameObject.SetActive(false);
            Sensors(root, "riderAI", ai);
            return root;
        }

        /// <summary>A racer's rank and save-point sensors, each holding it in field; a player (kind Rider or Runner)
        /// also gets the reset sensor and its goal collider, tagged for the goal line.</summary>
        private static void Sensors(GameObject root, string field, Component racer, string kind = null)
        {
            Wire(Make<RankMakerCenser>("RankMakerCenser", root.transform), (field, racer));
            Wire(Make<RespawnCenser>("RespawnCenser", root.transform), (field, racer));
            if (kind != null)
            {
                Wire(Make<ResetSensor>("ResetSensor", root.transform), ("obj", root));
                var goal = Make<BoxCollider>("GoalCollider" + kind, root.transform);
                goal.tag = kind + "GoalInCollider";
                goal.isTrigger = true;
            }
        }
    }
}
