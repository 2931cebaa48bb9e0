/*
 * Counts the shared pubvar.timeRemaining down by frame time until it is no longer positive,
 * reports when it has run out, and formats seconds as minutes:seconds.
 */
using UnityEngine;

public class HHFtimer : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (pubvar.timeRemaining > 0)
        {
            pubvar.timeRemaining -= Time.deltaTime;
        }
    }

    public bool TestXOver()
    {
        if (pubvar.timeRemaining <= 0)
        {
            return true;
        }
        return false;
    }

    public string timeStr(float timenum)
    {
        // Truncates to whole seconds first, so 125.7 gives minute 2 and sec 5, shown as "02:05".
        int minute = (int)timenum / 60;
        int sec = (int)timenum % 60;
        string mystr = minute.ToString("00") + ":" + sec.ToString("00");
        return mystr;
    }
}
