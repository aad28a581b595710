/*
 * Declares a component with no fields or behaviour of its own.
 */
using UnityEngine;

public class NGUIPopUp_Tutorial_InfoArea : MonoBehaviour 
{	
	
}
