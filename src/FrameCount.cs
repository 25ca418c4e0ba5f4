/*
 * Draws a persistent red overlay of smoothed frame time, frame rate, processor usage and available
 * memory, and logs the two counter readings every frame. Awake keeps the object across scene
 * loads, Start creates the Windows performance counters, Update smooths the frame delta, and OnGUI
 * stacks three labels in one rectangle.
 */
using UnityEngine;

public class FrameCount : MonoBehaviour
{
    float deltaTime = 0.0f;
    System.Diagnostics.PerformanceCounter cpuCounter;
    System.Diagnostics.PerformanceCounter ramCounter;


    private void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        cpuCounter = new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time", "_Total");
        ramCounter = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes");
    }

    // Update is called once per frame
    void Update()
    {
        // Exponential moving average that moves 10% toward the latest frame time each frame, e.g.
        // average 0.020 and frame 0.030 gives 0.021, so the shown rate does not jitter.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        Debug.Log("> cpu: " + GetCurrentCpuUsage() + "; >ram: " + GetAvailableRAM());
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(1.0f, 0.0f, 0.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
        // Leading line breaks push this label one line below the first, because all three labels
        // share the same rectangle.
        GUI.Label(rect, "\r\n" + GetCurrentCpuUsage(), style);
        GUI.Label(rect, "\r\n" + "\r\n" + GetAvailableRAM(), style);
    }

    public string GetCurrentCpuUsage() {
        // Each NextValue call takes a new sample, so the log in Update and the label in OnGUI read
        // separate samples.
        return cpuCounter.NextValue() + "%";
    }

    // RAM detail
    public string GetAvailableRAM() {
        return ramCounter.NextValue() + "MB";
    }

}
