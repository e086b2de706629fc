/*
 * Rebuilds the notice grid each time the object is enabled. It reads the notice record for
 * GameHallScene.Type and adds a label item for type 1 or a texture item for type 2. Other types
 * leave the grid empty.
 */
using UnityEngine;
using System.Collections.Generic;
using NorberoEngine;

public class NoticeInit : MonoBehaviour
{
		/// <summary>
		/// Holds the children this script created, so the next rebuild can destroy them and does
		/// not stack duplicates.
		/// </summary>
		List<GameObject> gridItems = new List<GameObject> ();
		public UIGrid grid;

		public Texture bg;

		void OnEnable ()
		{
				CreateGrid ();
				grid.Reposition ();
		}

		void Start ()
		{
		}

		public void CreateGrid ()
		{
				GameObject child = null;
				foreach (GameObject old in gridItems)
						NGUITools.Destroy (old);
				gridItems.Clear ();
				ModelNotice notice = Singleton<DataManager>.Instance.GetModel<ModelNotice> (DataTableDefine.TABLE_NOTICE, GameHallScene.Type);

				if (notice.type == 1) {

						child = NGUITools.AddChild (grid.gameObject, (GameObject)Resources.Load ("Prefabs/Notice/Label"));
						gridItems.Add (child);
						PrizeIcoManage noticeContent = child.GetComponent<PrizeIcoManage> ();
						noticeContent.Label ();

				} else if (notice.type == 2) {

						child = NGUITools.AddChild (grid.gameObject, (GameObject)Resources.Load ("Prefabs/Notice/BGsprite"));
						UITexture sprite = child.GetComponent<UITexture> ();
						sprite.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture (notice.imgId);
						sprite.MakePixelPerfect ();
						// Fits the pixel-perfect image to the parent panel's clip width. A
						// 720-wide clip region and a 360-pixel texture give a scale of 2.
						float scale = transform.parent.gameObject.GetComponent<UIPanel> ().baseClipRegion.z / sprite.localSize.x;
						sprite.transform.localScale = new Vector3 (scale, scale, 1);

						child.transform.parent = grid.transform;

						gridItems.Add (child);
						// A link shorter than 5 characters gets no click handler, so the image
						// just displays.
						if (notice.TextureUrl.Length < 5)
								return;
						// The delegate captures this notice record, so a click opens the link that
						// was current when the grid was built.
						UIEventListener.Get (child).onClick = delegate {
								Application.OpenURL (notice.TextureUrl);
						};
				
				} 
		}
}
