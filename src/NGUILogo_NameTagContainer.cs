/*
 * Deactivates this object at start unless OptionManager.S_Language is exactly "Korean" or
 * "Japanese"; any other value, including null, hides it.
 */
using UnityEngine;

public class NGUILogo_NameTagContainer : MonoBehaviour
{
//Variable
    
#region Unity Call Method
    void Start()
    {
        if(OptionManager.S_Language != "Korean" && OptionManager.S_Language != "Japanese")
        {
            gameObject.SetActive(false);
        }
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
#endregion <Custom Method>    
}
