/*
 * Sets the kingdom view camera's orthographic size to 1.5 during Awake.
 */
using UnityEngine;

public class Cameras : MonoBehaviour
{
	public Camera kingdomViewCamera;
	
	void Awake()
	{
		this.kingdomViewCamera.orthographicSize = 1.5f;
	}
}
