/*
 * Caches textures from loaded asset bundles by name. Each texture gets a material built on the
 * alpha model shader. After every bundle, the four names in m_sLevels get their materials replaced
 * by particle alpha-blended ones. The getters return null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;
using NorberoEngine;

public class UITextureMgr : Singleton<UITextureMgr>
{
		private Dictionary<string, Texture> m_dTexture = new Dictionary<string, Texture> ();
		private Dictionary<string, Material> m_dMat = new Dictionary<string, Material> ();
		private string[] m_sLevels = { "zjm_icon_06", "zjm_icon_07", "zjm_icon_08", "zjm_icon_10" };
	
		public void SetBundle (AssetBundle bundle)
		{
				Object[] objs = bundle.LoadAll ();
				foreach (var _obj in objs) {
						if (_obj is Texture) {
								string name = _obj.name;
								// The first texture seen under a name is kept; later bundles with
								// the same name change neither the texture nor its material.
								if (!m_dTexture.ContainsKey (name)) {
										Texture _tex = _obj as Texture;
										_tex.wrapMode = TextureWrapMode.Clamp;
										m_dTexture.Add (name, _tex);
										Material mat = new Material (Shader.Find ("Norbero/AlphaModelShader"));
										mat.mainTexture = _tex;
										m_dMat.Add (name, mat);
								}
						}
				}

				ChangeMat ();
		}


		void ChangeMat ()
		{
				foreach (var name in m_sLevels) {
						Material mat;
						// Only names already in the cache are replaced. Each call builds a new
						// material for every listed name that is present.
						if (m_dMat.TryGetValue (name, out mat)) {
								mat = new Material (Shader.Find ("Mobile/Particles/Alpha Blended"));
								
								Texture tex;
								if (m_dTexture.TryGetValue (name, out tex))
										mat.mainTexture = tex;
								m_dMat [name] = mat;
						}
				}
		}

		public Texture GetTexture (string name)
		{
				Texture tex;
				if (m_dTexture.TryGetValue (name, out tex))
						return tex;
				return null;
		}

		public Material GetMatByTextureName(string name){
				Material mat;
				if (m_dMat.TryGetValue (name, out mat))
						return mat;
				return null;
		}
}
