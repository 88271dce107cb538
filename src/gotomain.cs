/*
 * Loads the "Main Menu" scene as soon as this object starts.
 */
using UnityEngine;

public class gotomain : MonoBehaviour
{
	void Start ()
	{
		Application.LoadLevel ("Main Menu");
	}
	void Update ()
	{
	}
}
