/*
 * After the first mouse press, the Animator switches between its "blink" and "normal" states every
 * totaltimer / 2 seconds, and keeps doing so indefinitely.
 */
using UnityEngine;

public class EyeCon : MonoBehaviour {

    bool isblink;
    bool beginPlay;
    float timer;
    float totaltimer=5f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!isblink)
        {
            // Only the first press matters. Once blinking has started, later presses are ignored.
            if (Input.GetMouseButtonDown(0))
            {
                isblink = true;
                beginPlay = true;
                GetComponent<Animator>().CrossFade("blink", 0.01f);
            }
        }
        if (isblink)
        {
            // With totaltimer at 5 the state changes every 2.5 s. Time is counted in per-frame
            // steps, so a switch can come one frame later.
            if (timer < totaltimer / 2)
            {
                timer += Time.deltaTime;
            }
            else
            {
                if (beginPlay)
                {
                    GetComponent<Animator>().CrossFade("normal", 0.01f);
                    beginPlay = false;
                }
                else
                {
                    GetComponent<Animator>().CrossFade("blink", 0.01f);
                    beginPlay = true;
                }

                timer = 0;
            }
        }
	}
}
