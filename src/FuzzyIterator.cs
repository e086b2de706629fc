/*
 * Blurs the game view by repeated render passes on a dedicated camera. Shot waits for the end of
 * frame and renders everything except FuzzyLayer into mScreenShot. It then limits the camera to
 * FuzzyLayer and hands the picture to the input quad. The next Update sees mFlag and calls
 * MakeFuzzy, which ping-pongs between two small render textures with the blur shader. The output
 * quad then shows the result and the optional callback receives it.
 */
using UnityEngine;
using System.Collections;

public class FuzzyIterator : MonoBehaviour
{
		public Camera mGameCamera;
		public Camera mFuzzyCamera;
		public Renderer mInRenderer;
		public Renderer mOutRenderer;
		public int FuzzyLayer = 12;
		protected float mScale = 0.15f;
		public int mIterationCount = 20;

		protected Shader mFuzzyShader;
		protected RenderTexture meshTex;
		protected RenderTexture cameraTex;
		protected RenderTexture mScreenShot;
		private Mesh mMesh;
		protected int mScreenWidth;
		protected int mScreenHeight;

		/// <summary>
		/// Set by Shot and cleared by Update, so the blur runs on the first Update after the
		/// capture and only once per capture.
		/// </summary>
		private bool mFlag = false;
		private FuzzySuccess OnFuzzy;

		// Use this for initialization
		void Start ()
		{
				if (mFuzzyCamera == null)
						return;
	
				mFuzzyCamera.orthographicSize = mGameCamera.orthographicSize;
				//Set render texture
				int mScreenw = Mathf.CeilToInt (Screen.width / 2);
				int mScreenh = Mathf.CeilToInt (Screen.height / 2);

				
				// Textures are half the screen tall, aspect-scaled wide, then reduced by mScale;
				// 1280 by 720 gives 640 by 360, 96 by 54 pixels.
				mScreenHeight = mScreenh;
				mScreenWidth = (int)(((float)Screen.width) / ((float)Screen.height) * mScreenHeight);

				meshTex = new RenderTexture ((int)(mScreenWidth * mScale), (int)(mScreenHeight * mScale), 24);
				cameraTex = new RenderTexture ((int)(mScreenWidth * mScale), (int)(mScreenHeight * mScale), 24);

				float ScaleImge_X = 2.008f;
				float ScaleImge_Y = 2.003f;
				mInRenderer.gameObject.transform.localScale = new Vector3 (((float)Screen.width) / ((float)Screen.height) * mFuzzyCamera.orthographicSize * ScaleImge_X, mFuzzyCamera.orthographicSize * ScaleImge_Y, 1);
				mOutRenderer.gameObject.transform.localScale = new Vector3 (((float)Screen.width) / ((float)Screen.height) * mFuzzyCamera.orthographicSize * ScaleImge_X, mFuzzyCamera.orthographicSize * ScaleImge_Y, 1);
				mFuzzyShader = Shader.Find ("Norbero/FuzzyShader");

				mScreenShot = new RenderTexture ((int)(mScreenWidth * mScale), (int)(mScreenHeight * mScale), 24);
				mOutRenderer.enabled = false;
				
				// The shader gets the unscaled size, while the render textures are mScale times
				// smaller.
				mInRenderer.sharedMaterial.SetVector ("_TextureSize", new Vector4 (mScreenWidth, mScreenHeight, 0, 0));
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Keeps this object, and with it the two quads, centred on the main camera in x
				// and y.
				this.gameObject.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
				if (mFlag) {
						MakeFuzzy (OnFuzzy);
						mFlag = false;
				}
				// Copying the game camera's size and position each frame keeps the fuzzy camera's
				// view aligned with the game camera.
				mFuzzyCamera.orthographicSize = mGameCamera.orthographicSize;
				mFuzzyCamera.transform.position = mGameCamera.transform.position;
		}
	
		void OnGUI ()
		{
				if (GUILayout.Button ("MakeFuzzy", GUILayout.Width (100), GUILayout.Height (50)))
						StartCoroutine (Shot ());
		}

		IEnumerator Shot (FuzzySuccess fun = null)
		{			
				yield return new WaitForEndOfFrame ();
				mFuzzyCamera.cullingMask = -1;
				// With every bit set, XOR clears only the FuzzyLayer bit, so the capture leaves
				// out the blur quads themselves.
				mFuzzyCamera.cullingMask = mFuzzyCamera.cullingMask ^ (1 << FuzzyLayer);
				mFuzzyCamera.targetTexture = mScreenShot;
				mFuzzyCamera.Render ();
				yield return new WaitForEndOfFrame ();
				// From here the fuzzy camera sees only FuzzyLayer, so each later blur pass renders
				// the quads and not the scene.
				mFuzzyCamera.cullingMask = 1 << FuzzyLayer;
				mInRenderer.sharedMaterial.mainTexture = mScreenShot;
				OnFuzzy = fun;
				mFlag = true;
		}

		public void MakeFuzzy (FuzzySuccess fun)
		{
				mFuzzyCamera.targetTexture = cameraTex;
				// The first pass fills cameraTex. Each loop pass feeds the last result to the
				// input quad, swaps the two textures and renders into the other one. With
				// mIterationCount 20 that makes 21 passes in total.
				mFuzzyCamera.RenderWithShader (mFuzzyShader, string.Empty);

				for (int i = 0; i < mIterationCount; i++) {
						RenderTexture tempTex = cameraTex;
						mInRenderer.material.mainTexture = cameraTex;
						cameraTex = meshTex;
						meshTex = tempTex;
						mFuzzyCamera.targetTexture = cameraTex;						
						mFuzzyCamera.RenderWithShader (mFuzzyShader, string.Empty);
				}
				// After the loop cameraTex holds the newest pass, and that is what the output quad
				// and the callback receive.
				mOutRenderer.enabled = true;
				mOutRenderer.sharedMaterial.mainTexture = cameraTex;
				if (fun != null) {
						fun (cameraTex);
				}
		}
		public delegate void FuzzySuccess (RenderTexture tex);
}
