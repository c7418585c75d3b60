/*
 * Applies a radial lens distortion and chromatic aberration to the camera image by blitting each
 * frame through a material built from a hidden shader found by name. The material is created
 * lazily, so each rendered frame first makes sure it exists. Disabling, quitting or destroying the
 * component frees the material, and it is rebuilt on the next enable or frame.
 */
using UnityEngine;

namespace RENMEREN
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(Camera))]
	[RequireComponent(typeof(ImageEffect))]
	[AddComponentMenu("RENMEREN/Shaders/Image Effects/Image Effect Pack/LensDistortion")]
	public class LensDistortion : MonoBehaviour
	{
		private bool supported = false;

		[HideInInspector]
		public Shader shader = null;

		[HideInInspector]
		private Material mat = null;

		[HideInInspector]
		private Vector2 screenSize;
		[HideInInspector]
		private Vector2 screenSizeOld;
		[HideInInspector]
		private bool recreate = false;

		[Range(0.0f, 2.0f)]
		public float scale = 0.95f;

		[Range(-1.0f, 1.0f)]
		public float k = 0.2f;

		[Range(-1.0f, 1.0f)]
		public float kcube = 0.0f;

		[Range(-1.0f, 1.0f)]
		public float chromaticAberration = 0.1f;

		static Material CreateMaterial(Shader shader)
		{
			if(!shader)
			{
				return null;
			}

			if(!shader.isSupported)
			{
				return null;
			}

			Material m = new Material(shader);
			// HideAndDontSave keeps the material out of the hierarchy and out of saved scenes, so
			// it has to be released by hand through DestroyMaterial.
			m.hideFlags = HideFlags.HideAndDontSave;
			return m;
		}

		static void DestroyMaterial(Material mat)
		{
			if(mat)
			{
				DestroyImmediate(mat);
				mat = null;
			}
		}

		void Start()
		{
			// Without image effect support or the Depth render texture format, the component
			// switches itself off before any shader lookup or material creation.
			if(!SystemInfo.supportsImageEffects || !SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth))
			{
				supported = false;
				enabled = false;
				return;
			}

			GetShader();
			mat = CreateMaterial(shader);
		}

		void OnEnable()
		{
			GetShader();
			AllMaterialCreate();
		}

		void OnDisable()
		{
			DestroyAll();
		}

		void OnApplicationQuit()
		{
			DestroyAll();
		}

		void OnDestroy()
		{
			DestroyAll();
		}

		void GetShader()
		{
			shader = Shader.Find("Hidden/KMKZ/LensDistortion Shader");
		}

		void AllMaterialCreate()
		{
			if(!mat)
			{
				mat = CreateMaterial(shader);
			}

			// The supported flag is set only once a material exists, and OnRenderImage checks it
			// before using mat.
			if(mat)
			{
				supported = true;
			}
		}

		void DestroyAll()
		{
			DestroyMaterial(mat);
			recreate = true;
			Resources.UnloadUnusedAssets();
		}

		// Called by camera to apply image effect
		void OnRenderImage(RenderTexture source, RenderTexture dest)
		{
			AllMaterialCreate();

			// A missing or unsupported shader leaves no material, so the effect disables itself
			// instead of blitting.
			if(!supported)
			{
				enabled = false;
				return;
			}

			mat.SetFloat("_Scale", scale);
			mat.SetFloat("_K", k);
			mat.SetFloat("_Kcube", kcube);
			mat.SetFloat("_ChromaticAberration", chromaticAberration);

			// Pass 0 applies the distortion and the chromatic aberration together, writing from
			// source to dest.
			Graphics.Blit(source, dest, mat, 0);	// 歪曲+色収差
		}

		RenderTexture CreateRenderTexture(Vector2 size, int depth, RenderTextureFormat rtf, string name, FilterMode fm)
		{
			RenderTexture rt = new RenderTexture((int)size.x, (int)size.y, depth, rtf);
			rt.name = name;
			// Creating a texture also makes it the active render target.
			RenderTexture.active = rt;
			rt.filterMode = fm;
			rt.hideFlags = HideFlags.DontSave;

			return rt;
		}

		RenderTexture CreateRenderTexture(Vector2 size, RenderTextureFormat rtf, string name, FilterMode fm)
		{
			return CreateRenderTexture(size, 0, rtf, name, fm);
		}

		void DestroyRenderTexture(ref RenderTexture rt)
		{
			if(rt)
			{
				rt.DiscardContents();

				// Destroy cannot be called in edit mode, so in the editor the texture is freed
				// immediately.
				if(UnityEngine.Application.isEditor)
				{
					DestroyImmediate(rt);
				}
				else
				{
					Destroy(rt);
				}

				rt = null;
			}
		}
	}
}
