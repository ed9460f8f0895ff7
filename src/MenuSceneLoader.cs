/*
 * Holds a menu UI reference; Awake checks m_Go for null and does nothing.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
	public GameObject menuUI;
	GameObject m_Go;
	void Awake () 
	{
		if (m_Go == null) 
		{

		} 

	}
}
