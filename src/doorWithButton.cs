/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;

public class doorWithButton : MonoBehaviour
{
	void Start()
	{
		
	}
	void Update()
	{
		
	}
}
