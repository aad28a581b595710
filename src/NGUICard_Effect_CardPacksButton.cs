/*
 * Disables its collider, then forwards one click to the parent NGUICard_Effect.
 */
using UnityEngine;


public class NGUICard_Effect_CardPacksButton : MonoBehaviour
{
  private void OnClick()
  {
    GetComponent<Collider>().enabled = false;
    GetComponentInParent<NGUICard_Effect>().V_CardPacksButton();
  }
}
