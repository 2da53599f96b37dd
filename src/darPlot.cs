/*
 * Shows darius once the PlayerPrefs key "boss_8" exists.
 */
using UnityEngine;

public class darPlot : MonoBehaviour
{
	public GameObject darius;
	void Start ()
	{
		if (PlayerPrefs.HasKey("boss_8"))
		{
			darius.SetActive(true);
		}
	}
}
