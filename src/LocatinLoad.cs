/*
 * Places the hero at this spawn point when the saved LoadPosition matches LocPos. It sets the
 * camera follow axes, snaps the follow object and camera to camPos, and faces the hero by
 * RotateOnLeft. If a transRoom object is linked, it receives the hero and builds its objects. With
 * upd set, Update then re-applies the camera setup every frame for about 0.05 seconds before
 * clearing the controller's onTrans flag.
 */
using UnityEngine;

public class LocatinLoad : MonoBehaviour
{
    public int LocPos;
    public GameObject Pelrinix;

    public bool camX;
    public bool camY;
    public Transform camPos;

    public GameObject trans;

    public bool RotateOnLeft;

    public bool upd;

    bool timerOn;

    float timer;

    private void Awake()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so before any save the point with
        // LocPos 0 is the one that matches.
        if (PlayerPrefs.GetInt("LoadPosition") == LocPos)
        {
            Pelrinix.transform.position = transform.position;                
            Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
            Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position;

            // True keeps y rotation 0; false turns the hero around with y rotation 180.
            if (RotateOnLeft) 
            {
                    Pelrinix.transform.rotation = Quaternion.Euler(0, 0, 0);
            }

            if (!RotateOnLeft) 
            {
                    Pelrinix.transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            if (trans != null) 
            {
                trans.GetComponent<transRoom>().Pelrinix = Pelrinix;
                trans.GetComponent<transRoom>().instObjects();
                if (upd) 
                {
                    timerOn = true;
                }
            }
            
        }
    }

    void Update()
    {
        if (timerOn) 
        {
            // During the window the camera and follow object are forced back to camPos on every
            // frame. The window ends on the first frame the total reaches 0.05, for example after
            // three frames of 0.02 seconds (0.06).
            timer += Time.deltaTime;
            Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
            Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camPos.position;
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position;
            
            if (timer >= 0.05f) 
            {
                Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
                Pelrinix.GetComponent<PelrinixController>().onTrans = false;
                timer = 0;
                timerOn = false;
            }
            
        }
        
    }
}
