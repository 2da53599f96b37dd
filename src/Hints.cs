/*
 * Shows one randomly chosen hint when the object starts, and leaves the other entries in whatever
 * active state the scene gives them.
 */
using UnityEngine;

public class Hints : MonoBehaviour
{
    public GameObject[] hint;

    private void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so v runs from 1 to 21. Each
        // value turns on hint[v - 1]: v 1 shows hint[0] and v 21 shows hint[20]. Exactly one hint
        // is activated, and the array needs at least 21 entries or the chosen index is out of
        // range.
        int v = Random.Range(1, 22);
        if (v == 1)
        {
            hint[0].SetActive(true);
        }
        if (v == 2)
        {
            hint[1].SetActive(true);
        }
        if (v == 3)
        {
            hint[2].SetActive(true);
        }
        if (v == 4)
        {
            hint[3].SetActive(true);
        }
        if (v == 5)
        {
            hint[4].SetActive(true);
        }
        if (v == 6)
        {
            hint[5].SetActive(true);
        }
        if (v == 7)
        {
            hint[6].SetActive(true);
        }
        if (v == 8)
        {
            hint[7].SetActive(true);
        }
        if (v == 9)
        {
            hint[8].SetActive(true);
        }
        if (v == 10)
        {
            hint[9].SetActive(true);
        }
        if (v == 11)
        {
            hint[10].SetActive(true);
        }
        if (v == 12)
        {
            hint[11].SetActive(true);
        }
        if (v == 13)
        {
            hint[12].SetActive(true);
        }
        if (v == 14)
        {
            hint[13].SetActive(true);
        }
        if (v == 15)
        {
            hint[14].SetActive(true);
        }
        if (v == 16)
        {
            hint[15].SetActive(true);
        }
        if (v == 17)
        {
            hint[16].SetActive(true);
        }
        if (v == 18)
        {
            hint[17].SetActive(true);
        }
        if (v == 19)
        {
            hint[18].SetActive(true);
        }
        if (v == 20)
        {
            hint[19].SetActive(true);
        }
        if (v == 21)
        {
            hint[20].SetActive(true);
        }
    }
}
