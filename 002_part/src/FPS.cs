using UnityEngine;

/// <summary>
/// Shows a control hint box and a frame rate readout; the readout needs a GUIText on the same
/// object, otherwise the component disables itself.
/// </summary>
public class FPS : MonoBehaviour {

    private void OnGUI()
    {
        GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height - 50, 400, 30), "Press F to command your allies to follow you, G to stop!");
    }

    public float updateInterval = 0.5f;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    void Start() {

        if (!GetComponent<GUIText>()) {
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update() {

        timeleft -= Time.deltaTime;
        // Summing timeScale/deltaTime and dividing by frames gives the mean rate, e.g. 30 frames
        // at 0.02s each over 0.5s gives 50.00 FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0) {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            GetComponent<GUIText>().text = format;
            if (fps < 10)
                GetComponent<GUIText>().material.color = Color.red;
            else if (fps < 30)
                GetComponent<GUIText>().material.color = Color.yellow;
            else
                GetComponent<GUIText>().material.color = Color.green;
            // Resetting all three together starts a fresh averaging window; leaving accum would
            // blend in the old interval.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
