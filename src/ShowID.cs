/*
 * Toggles a role ID display on each click. The first click shows it and fills in UserID from the
 * NorberoHTTPMsgManager on the NetMessageHandler object, and the next click hides it.
 */
using UnityEngine;

public class ShowID : MonoBehaviour {

	public UILabel roleIDLabel;
	public GameObject roleIDGameObject;

	private bool isClick;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnClick()
	{
		isClick=!isClick;
		if(isClick)
        {
			roleIDGameObject.SetActive(true);
			
			//设置显示ID
			GameObject MessageHandler=GameObject.Find("NetMessageHandler");
			
			// If the object or its component is missing, the label is shown with whatever text it
			// already had.
			if(MessageHandler)
			{
				NorberoHTTPMsgManager messageHandle=MessageHandler.GetComponent<NorberoHTTPMsgManager>();
				
				if(messageHandle!=null)
				{
					roleIDLabel.text=messageHandle.UserID+string.Empty;
				}
			}
		}
        else
        {
			roleIDGameObject .SetActive(false);
		}
	}
}
