/*
 * Handlers for a notice popup: one destroys the popup, the other also sets the shop mark, plays
 * the panel sound and opens the gold purchase view.
 */
using UnityEngine;
using NorberoEngine;

public class Notice : MonoBehaviour
{

		public GameObject texture;
		public UILabel Text;
		// Use this for initialization
		void Start ()
		{
		}

		public void GoldNotEnoughToItemList ()
		{
				ShopButton.ShopMark = 1;
				Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound ();
				GameHallSceneCtrl.Instance.OpenBuyGold ();
				Destroy (gameObject);
		}

		public void CloseBtn ()
		{
				Destroy (gameObject);
		}
}
