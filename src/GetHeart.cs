/*
 * Heals the "Pelrinix" object by 12% of its maxHealth on trigger entry while it is below full
 * health. It spawns a "+amount" text at the controller's textSpawn, plays the heart sound and
 * destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetHeart : MonoBehaviour
{
    bool one;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !one && col.GetComponent<PelrinixStats>().health < col.GetComponent<PelrinixStats>().maxHealth)
        {
            // Example: maxHealth 200 gives 200 / 100 * 12 = 24 added to health, and the spawned
            // text shows "+24".
            col.GetComponent<PelrinixStats>().health += col.GetComponent<PelrinixStats>().maxHealth / 100 * 12;

            Text clone1 = Instantiate(col.GetComponent<PelrinixController>().textHeal, col.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, col.GetComponent<PelrinixController>().textSpawn.transform.parent);
            clone1.text = "+" + Mathf.RoundToInt(col.GetComponent<PelrinixStats>().maxHealth / 100 * 12);

            col.GetComponent<PelrinixController>().play(col.GetComponent<PelrinixController>().getHeart);
            Destroy(gameObject);
            one = true;
        }
    }
}
