/*
 * Runs a one-time encounter. The first time a collider tagged Pelrinix enters this trigger, the
 * player's control is switched off and a dialog window opens, and half a second later dialog_1 is
 * shown. givQuest ends the encounter: it grants a quest, adds one to the flask item's count, flags
 * plot progress and hides this object.
 */
using UnityEngine;

public class DylanStart : MonoBehaviour {
    public GameObject Pelrinix;
    public GameObject dialogWindow;
    public GameObject questsScript;
    private bool dialog_1_go;
    private float dialog_1_timer;
    public GameObject dialog_1;
    public GameObject emptyFlask;

    private bool one;
    // Update is called once per frame
    void Update() {
        if(dialog_1_go){
            dialog_1_timer += Time.deltaTime;
            // The timer runs only after the trigger sets dialog_1_go. The flag is cleared once
            // dialog_1 is shown, so the delay fires once.
            if(dialog_1_timer >= 0.5f){
                dialog_1.SetActive(true);
                dialog_1_go = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col){
        if(col.tag == "Pelrinix" && !one){
            Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
            dialogWindow.SetActive(true);
            dialog_1_go = true;
            dialog_1_timer = 0;
            Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
            Pelrinix.GetComponent<PelrinixController>().stopAction();
            float differenceFloat;

            differenceFloat = transform.position.x - Pelrinix.transform.position.x;
            // Turns the player to face this object. If both x positions are equal, the rotation is
            // left unchanged.
            if(differenceFloat > 0f){ //Если цель справа
                Pelrinix.transform.rotation = Quaternion.Euler(0f,0f,0f);
            }
            if(differenceFloat < 0f){ //Если цель слева
                Pelrinix.transform.rotation = Quaternion.Euler(0f,180f,0f);
            }
            one = true;
        }
    }

    public void givQuest(){
        questsScript.GetComponent<Quests>().giveQuest(3,1,0);
        // ItemsOpen is counted only if the flask was not already open before this call.
        if(!emptyFlask.GetComponent<itemScript>().isOpen){
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen ++;
        }
        emptyFlask.GetComponent<itemScript>().open();
        emptyFlask.GetComponent<itemScript>().number ++;
        GetComponent<plotsObjects>().isTrue = true;
        gameObject.SetActive(false);
    }

}
