using UnityEngine;

/// <summary>
/// Moves the player between rooms. On entry it teleports the player to pelrinixPos, stops camera
/// follow and snaps the camera to camPos, and swaps background objects. It then destroys the
/// previous room's spawned objects and spawns this room's objects, or a noRoom object while a
/// required plot key is missing. When upd is set, Update holds the camera for 0.05 seconds and then
/// restores follow on the axes chosen by camX and camY.
/// </summary>
public class transRoom : MonoBehaviour
{
    public Transform pelrinixPos;
    public Transform camPos;
    public bool camX;
    public bool camY;
    public bool upd;
    /// <summary>
    /// Both are driven only by Update, which counts up to 0.05 seconds after entry and then resets
    /// them.
    /// </summary>
    bool timerOn;
    float timer;

    public GameObject Pelrinix;
    public GameObject BackgroundOn;
    public GameObject Background_2_On;
    public GameObject BackgroundOff;
    public GameObject Background_2_Off;
    public GameObject nextRoomObjects;
    public GameObject noRoom;
    public bool MainPlot;
    public string plotName;
    public GameObject plotObject;
    private void Update()
    {
        if (timerOn == true)
        {
            timer += Time.deltaTime;
            // The camera position is forced to camPos every frame of the hold, so it stays there
            // while the teleport settles.
            Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
            Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camPos.position;
            if (timer >= 0.05f)
            {
                Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camPos.position;

                // Only this branch clears onTrans and restores follow; when upd is false they stay
                // as OnTriggerEnter2D left them.
                Pelrinix.GetComponent<PelrinixController>().onTrans = false;

                timer = 0;
                timerOn = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            col.GetComponent<PelrinixController>().onTrans = true;
            col.GetComponent<PelrinixController>().transform.position = pelrinixPos.position;
            col.GetComponent<PelrinixController>().camFollowX = false;
            col.GetComponent<PelrinixController>().camFollowY = false;
            // The follow target is moved as well as the camera, so follow does not pull the view
            // back to the old room once it resumes.
            col.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;
            col.GetComponent<PelrinixController>().cam.transform.position = camPos.position;

            if (BackgroundOn != null)
            {
                BackgroundOn.SetActive(true);
            }
            if (BackgroundOff != null)
            {
                BackgroundOff.SetActive(false);
            }
            if (Background_2_On != null)
            {
                Background_2_On.SetActive(true);
            }
            if (Background_2_Off != null)
            {
                Background_2_Off.SetActive(false);
            }

            // The player must be stored here before instObjects runs, because instObjects and
            // Update both reach the player through this field.
            Pelrinix = col.gameObject;

            if (upd == true)
            {

                timerOn = true;

            }

            // Objects spawned for the room left behind are tracked on PelrinixStats, and
            // destroying them keeps only one room's set alive at a time.
            if (col.GetComponent<PelrinixStats>().nextRoomObjects != null)
            {
                Destroy(col.GetComponent<PelrinixStats>().nextRoomObjects.gameObject);
            }

            if (MainPlot == true && PlayerPrefs.HasKey(plotName))
            {
                instObjects();
            }
            if (MainPlot == false)
            {
                instObjects();
            }
            if (MainPlot == true && !PlayerPrefs.HasKey(plotName))
            {
                plotObject.SetActive(true);

                GameObject noObjects = Instantiate(noRoom, nextRoomObjects.transform.position, nextRoomObjects.transform.rotation);
                noObjects.SetActive(true);
                // The noRoom copy is registered like a normal spawn, so the next transition
                // destroys it.
                Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects = noObjects;
            }



        }
    }

    /// <summary>
    /// Clones the nextRoomObjects template and tracks the clone rather than the template, so a
    /// later transition destroys only the copy and the template can spawn again.
    /// </summary>
    public void instObjects()
    {
        if (nextRoomObjects != null)
        {
            GameObject end = Instantiate(nextRoomObjects, nextRoomObjects.transform.position, nextRoomObjects.transform.rotation);
            end.SetActive(true);
            Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects = end;
        }
    }

}
