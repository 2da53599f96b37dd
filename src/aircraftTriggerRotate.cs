/*
 * Sets AircraftRotating on the robot's MechoTrioCont when the aircraft enters this trigger, but
 * only if this trigger's side matches AircraftLeftRotate.
 */
using UnityEngine;

public class aircraftTriggerRotate : MonoBehaviour
{

    public GameObject aircraft;
    public GameObject robot;
    public bool leftTrigger = false;

    MechoTrioCont aircraftCont;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once, so robot must be assigned before Start runs.
        aircraftCont = robot.GetComponent<MechoTrioCont>();
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject == aircraft)
        {
            if(aircraftCont.AircraftLeftRotate && leftTrigger)
            {
                aircraftCont.AircraftRotating = true;
            }

            if (!aircraftCont.AircraftLeftRotate && !leftTrigger)
            {
                aircraftCont.AircraftRotating = true;
            }
        }
    }
}
