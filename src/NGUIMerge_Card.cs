using UnityEngine;

public class NGUIMerge_Card : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private NGUI_Card cs_NGUICard;
  private float f_time;
  private Vector2 v2_Position;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    cs_NGUICard = GetComponent<NGUI_Card>();
  }

  //누르고 있는 시간을 확인 후 500ms 이상일 경우 카드 상세정보창을 띄움
  //누르고 있는 시간이 500ms 이하의 경우 카드를 합성창에 올림
  private void OnPress(bool b_isPress)
  {
    if(cs_NGUICard.CS_Card != null)
    {
      //누를 때 현재 시간과 위치 할당
      if(b_isPress)
      {
        f_time = Time.time;
        v2_Position = transform.position;
      }
      //뗄 때 시간을 체크해서 길게 누를 경우 정보창을 띄우고
      //짧게 누른경우는 카드를 올림
      else if((Vector2.Distance(v2_Position, transform.position) < 0.005f))
      {
        if((Time.time - f_time) < 0.5f)
        {
          MergeManager.Instance.V_CardButton(cs_NGUICard.CS_Card);
        }
        else
        {
          Util.CreateNGUI.CS_CardInfoPopUp(GameObject.Find("popUp_Panel"), cs_NGUICard.CS_Card);
        }
      }
    }
  }
}
