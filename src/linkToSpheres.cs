/*
 * Holds five public object references for other scripts to read; it has no behaviour of its own.
 */
using UnityEngine;

public class linkToSpheres : MonoBehaviour
{
    public GameObject sphere_1;
    public GameObject sphere_2;
    public GameObject sphere_3;
    public GameObject sphere_4;
    public GameObject sphere_5;
}
