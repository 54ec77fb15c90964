/*
 * Loads every ScriptableObject from a downloaded asset bundle and puts each asset whose type is in
 * Catalogs.CatalogTypes into the Catalogs field of the same name. The name match ignores case and
 * is done through reflection. Start registers the coroutine as the retriever's bundle callback.
 * While loading, progress goes to the load screen. Afterwards the bundle is unloaded, Catalogs
 * parses its static data and the screen is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace GalnoVex
{
	public class BundleAssetLoader : MonoBehaviour
	{
		public static BundleAssetLoader Instance {
			get;
			private set;
		}
			
		void Start(){
			Instance = this;
			DontDestroyOnLoad (gameObject);
			// Plain assignment replaces any callback set earlier on the retriever.
			StaticDataRetriever.Instance.OnBundleRetrievalComplete = BeginAssetLoad;
		}

		public void BeginAssetLoad(AssetBundle bundle)
		{
			StartCoroutine(LoadAssetsFromBundle(bundle));
		}

		public IEnumerator LoadAssetsFromBundle(AssetBundle bundle)
		{
			List<Type> typesToLoad = new List<Type> (Catalogs.CatalogTypes);
			BindingFlags getFieldFlags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance;

			// Load all asset files
			AssetBundleRequest req = bundle.LoadAllAssetsAsync (typeof(ScriptableObject));
			StaticDataRetriever.Instance.AssetLoadScreenView.SetLoadingText ("PREPARING GAME - THIS MAY TAKE SOME TIME");
			while (!req.isDone) {
				StaticDataRetriever.Instance.AssetLoadScreenView.UpdateProgressBar (req.progress, 1f);
				yield return null;
			}

			StaticDataRetriever.Instance.AssetLoadScreenView.UpdateProgressBar (1f, 1f);


			UnityEngine.Object[] assets = req.allAssets;
			// An empty result goes to the error handler and ends the coroutine before any
			// assignment or completion step runs.
			if (req.allAssets == null || req.allAssets.Length < 1) {
				StopAllCoroutines ();
				GameLoadErrorHandler.Instance.HandleError (GameLoadErrorType.LoadAssetFromBundle, string.Format ("No assets were loaded from the bundle {0}", bundle.mainAsset.name), true);
				yield break;
			}
			
			for (int i=0;i<assets.Length;i++) {

				Type t = assets [i].GetType ();
				// Contains compares the exact runtime type, so a subclass of a catalog type is
				// skipped.
				if (!typesToLoad.Contains (t)) {
					continue;
				}

				FieldInfo field = typeof(Catalogs).GetField (t.Name, getFieldFlags);
				// A catalog type with no matching field is reported but skipped, so the remaining
				// assets still load.
				if (field == null) {
					GameLoadErrorHandler.Instance.HandleError (GameLoadErrorType.LoadAssetFromBundle, string.Format ("Field not found when assigning to Catalogs via reflection: {0}", t.Name), false);
					continue;
				}

				field.SetValue (Catalogs.Instance, assets [i]);
			}

			OnAssetLoadComplete (bundle);
		}

		void OnAssetLoadComplete (AssetBundle bundle)
		{
			StaticDataRetriever.Instance.AssetLoadScreenView.SetLoadingText ("PREPARING TO START");

			// Unload(false) frees the bundle but keeps the assets already loaded, which Catalogs
			// now references.
			bundle.Unload (false);
			Catalogs.Instance.LoadStaticData ();
			StaticDataRetriever.Instance.AssetLoadScreenView.Hide ();
		}
	}
}
