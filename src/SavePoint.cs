/*
 * Restores the hero's state when a scene loads, using a checkpoint that saved data can name by
 * number. Start may first re-enable this checkpoint's collider for a closed point, and may call
 * enemyLoad on every assigned enemy slot. If the saved "LoadPosition" equals pointNumber, it moves
 * the hero to loadPosition and places the camera. It then sets the hero's facing, shows the
 * background and spawns a live copy of the room objects, which it hands to PelrinixStats.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SavePoint : MonoBehaviour
{
    //===================================================
    public GameObject[] enquipmnets;
    public GameObject[] books;
    public GameObject[] familiars;
    public GameObject[] item;
    public GameObject[] maps;
    public int numberMaps;
    //===================================================
    public GameObject item_1;
    public GameObject item_2;
    public GameObject item_3;
    public GameObject item_4;
    public GameObject item_5;
    public GameObject item_6;
    public GameObject item_7;
    public GameObject item_8;
    public GameObject item_9;
    public GameObject item_10;
    public GameObject item_11;
    public GameObject item_12;
    public GameObject item_13;
    public GameObject item_14;
    public GameObject item_15;
    public GameObject item_16;
    public GameObject item_17;
    public GameObject item_18;
    public GameObject item_19;
    //===================================================
    public GameObject gold_1;
    public GameObject gold_2;
    public GameObject gold_3;
    public GameObject gold_4;
    public GameObject gold_5;
    public GameObject gold_6;
    public GameObject gold_7;
    public GameObject gold_8;
    public GameObject gold_9;
    public GameObject gold_10;
    //===================================================
    public GameObject item_20;
    public GameObject item_21;
    public GameObject item_22;
    public GameObject item_23;
    public GameObject item_24;
    public GameObject item_25;
    public GameObject item_26;
    public GameObject item_27;
    public GameObject item_28;
    public GameObject item_29;
    public GameObject item_30;
    public GameObject item_31;
    public GameObject item_32;
    public GameObject item_33;
    public GameObject item_34;
    public GameObject item_35;
    //===================================================
    public GameObject wall_1;
    public GameObject wall_2;
    public GameObject wall_3;
    public GameObject wall_4;
    public GameObject wall_5;
    //===================================================
    public bool loadEnemies;
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    public GameObject enemy_4;
    public GameObject enemy_5;
    public GameObject enemy_6;
    public GameObject enemy_7;
    public GameObject enemy_8;
    public GameObject enemy_9;
    public GameObject enemy_10;
    public GameObject enemy_11;
    public GameObject enemy_12;
    public GameObject enemy_13;
    public GameObject enemy_14;
    public GameObject enemy_15;
    public GameObject enemy_16;
    public GameObject enemy_17;
    public GameObject enemy_18;
    //===================================================
    public GameObject secret_1;
    public GameObject secret_2;
    public GameObject secret_3;
    public GameObject secret_4;
    //===================================================
    public GameObject lever_1;
    public GameObject lever_2;
    public GameObject lever_3;
    //===================================================
    public GameObject plot_1;
    public GameObject plot_2;
    public GameObject plot_3;
    public GameObject plot_4;
    public GameObject plot_5;
    public GameObject plot_6;
    //===================================================
    public GameObject quests;
    public GameObject Pelrinix;
    //===================================================
    public GameObject SaveMessage;
    /// <summary>
    /// Copied into PelrinixController.camFollowX and camFollowY when the hero loads here.
    /// </summary>
    public bool camX;
    public bool camY;
    /// <summary>
    /// Both the camera and its follow target are moved here, so the view starts at this spot rather
    /// than where the scene placed it.
    /// </summary>
    public Transform camPos;
    /// <summary>
    /// True turns the hero 180 degrees on Y and sets PelrinixController.rotateRight to false; false
    /// leaves the rotation alone and sets rotateRight to true.
    /// </summary>
    public bool RotateRight;
    //========================
    public int sceneNumber;
    /// <summary>
    /// Matched against the saved "LoadPosition" integer to choose this point as the spawn.
    /// </summary>
    public int pointNumber;
    public Transform loadPosition;
    public GameObject background;
    public GameObject roomObjects;
    /// <summary>
    /// PlayerPrefs key whose presence re-enables a closed point's collider.
    /// </summary>
    public string nameOfOpenningPlot;
    /// <summary>
    /// When false, the BoxCollider2D is turned on only if nameOfOpenningPlot exists in PlayerPrefs.
    /// When true, Start leaves the collider as the scene set it.
    /// </summary>
    public bool isOpen = true;




    private void Start()
    {
        if (isOpen == false && PlayerPrefs.HasKey(nameOfOpenningPlot))
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }




        if (loadEnemies == true)
        {
            // Empty slots are skipped. Each assigned enemy must carry an EnemyStats component.
            if (enemy_1 != null)
            {
                enemy_1.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_2 != null)
            {
                enemy_2.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_3 != null)
            {
                enemy_3.GetComponent<EnemyStats>().enemyLoad();
            }



            if (enemy_4 != null)
            {
                enemy_4.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_5 != null)
            {
                enemy_5.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_6 != null)
            {
                enemy_6.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_7 != null)
            {
                enemy_7.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_8 != null)
            {
                enemy_8.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_9 != null)
            {
                enemy_9.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_10 != null)
            {
                enemy_10.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_11 != null)
            {
                enemy_11.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_12 != null)
            {
                enemy_12.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_13 != null)
            {
                enemy_13.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_14 != null)
            {
                enemy_14.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_15 != null)
            {
                enemy_15.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_16 != null)
            {
                enemy_16.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_17 != null)
            {
                enemy_17.GetComponent<EnemyStats>().enemyLoad();
            }
            if (enemy_18 != null)
            {
                enemy_18.GetComponent<EnemyStats>().enemyLoad();
            }
        }


        // HasKey must come first, because GetInt returns 0 for a missing key. Without the check, a
        // point with pointNumber 0 would match a game that has no save. For example, with no key
        // saved and pointNumber 0, the test stays false. With "LoadPosition" 3, only the point
        // numbered 3 places the hero.
        if (PlayerPrefs.HasKey("LoadPosition") && PlayerPrefs.GetInt("LoadPosition") == pointNumber)
        {
            Pelrinix.transform.position = loadPosition.position;
            Pelrinix.GetComponent<PelrinixController>().camFollowX = camX;
            Pelrinix.GetComponent<PelrinixController>().camFollowY = camY;
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;
            // The camera is set directly as well as its follow target, so the first frame already
            // shows camPos.
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camPos.position;

            if (RotateRight == true)
            {
                Pelrinix.transform.rotation = Quaternion.Euler(0, 180, 0);
                Pelrinix.GetComponent<PelrinixController>().rotateRight = false;
            }
            // This check reads the inspector field, not the hero's flag, so exactly one of the two
            // branches runs.
            if (RotateRight == false)
            {
                Pelrinix.GetComponent<PelrinixController>().rotateRight = true;
            }

            // The background is optional; when it is null, nothing is shown.
            if (background != null)
            {
                background.SetActive(true);
            }

            if (roomObjects != null)
            {
                // The clone takes the template's own position and rotation, and the template
                // itself stays as it is. Instantiate copies the active state, so a template kept
                // inactive yields an inactive copy; the next line turns the copy on.
                GameObject ro = Instantiate(roomObjects, roomObjects.transform.position, roomObjects.transform.rotation) as GameObject;
                ro.SetActive(true);
                // PelrinixStats keeps a reference to this spawned copy in nextRoomObjects, not to the
                // template.
                Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects = ro;
            }
        }
    }
}
