/*
 * Shows a persistent on-screen report of frame rate, average frame rate, device memory sizes and
 * Unity heap use, and keeps the screen from sleeping. Update counts frames and, once the update
 * interval has passed, rebuilds the report text and resets the count; OnGUI draws that text each
 * GUI pass. The GUIText object is created lazily and destroyed in OnDisable.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Profiling;

public class ProjectProfile : MonoBehaviour {

    private StringBuilder tx;
    public Color tx_Color = Color.red;

    private GUIText gui;
    private float updateInterval = 1.0f;

    private float lastInterval;

    private float frames = 0;

    private float framesavtick=0;
    private float framesav = 0;


    private void Awake() {
        DontDestroyOnLoad(gameObject);
    }


    void Start() {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
        framesav = 0;

        tx = new StringBuilder();
        tx.Capacity = 200;
        // Stops the device screen from dimming or sleeping while this object exists.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }

    void OnDisable() {
        if (gui) {
            DestroyImmediate(gui.gameObject);
        }
    }


    void Update() {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval) {

            if (!gui) {
                GameObject go = new GameObject("FPS Display", typeof(GUIText));
                // The display object is hidden and not saved with scenes, so OnDisable destroys it
                // explicitly.
                go.hideFlags = HideFlags.HideAndDontSave;
                go.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
                gui = go.GetComponent<GUIText>();
                gui.color = tx_Color;


                // Offset places the text 15 pixels in from the left and 15 pixels below the top of
                // the screen.
                gui.pixelOffset = new Vector2(15f, Screen.height - 15);

            }

            // Frames since the last report over real elapsed time, e.g. 62 frames in 1.02 s gives
            // about 60.8.
            float fps = frames / (timeNow - lastInterval);

            framesavtick+=1.0f;
            framesav += fps;
            // Average of the per-interval rates since start, not of individual frames.
            float avgFps = framesav / framesavtick;

            // Clearing the length reuses the builder's buffer for each report.
            tx.Length = 0;

            tx.AppendFormat("Current FPS: {0}     AvgFPS: {1}\n" +
                            "GPU memory : {2}" +
                            "    (총 시스템 메모리)" + "Sys Memory : {3}mb\n",
                fps,
                avgFps,
                SystemInfo.graphicsMemorySize,
                SystemInfo.systemMemorySize)

            .AppendFormat(
                            "(총 사용가능 메모리값)" +
                            "TotalReservedMemory : {1}mb\n" +
                            "(사용중 메모리)" +
                            "TotalAllocatedMemory : {0}mb\n" +
                            "(미사용 메모리)" +
                            "TotalUnusedReservedMemory : {2}mb"
                            ,
                            Profiler.GetTotalAllocatedMemoryLong() / 1048576L,
                            Profiler.GetTotalReservedMemoryLong() / 1048576L,
                            Profiler.GetTotalUnusedReservedMemoryLong() / 1048576L

            );

            frames = 0;
            lastInterval = timeNow;
        }
    }

    void OnGUI() {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = tx_Color;

        GUI.Label(rect, tx.ToString(), style);
    }
}
