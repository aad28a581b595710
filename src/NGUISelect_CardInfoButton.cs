/*
 * Forwards a click on this button to SelectManager.V_SelectedCardButton; it keeps no state.
 */
using UnityEngine;

public class NGUISelect_CardInfoButton : MonoBehaviour
{
//Variable
    
#region Unity Call Method
#endregion <Unity Call Method>
    
    
#region Custom Method
    void OnClick()
    {
        SelectManager.Instance.V_SelectedCardButton();
    }    
#endregion <Custom Method>    
}
