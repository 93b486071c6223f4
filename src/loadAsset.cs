/*
 * On Awake, downloads or loads from cache the asset bundle at BundleURL and version, reports
 * progress and a loading flag to the uniswf component on subcam, then instantiates one asset; on
 * error it sets ShopScreen.flgBundleError and loads the SelectArea scene.
 */
using UnityEngine;

[System.Serializable]
public class loadAsset : MonoBehaviour
{
    public string BundleURL;
    public string AssetName;
    public int version;

    public GameObject subcam;
    public uniswf uniswfval;

    public bool IsLoaded;

    public virtual void Awake()
    {
        uniswfval = subcam.GetComponent<uniswf>();
        Debug.Log("loadAsset.Awake()");
        uniswfval.flgOnLoadBundle = true;
        IsLoaded = false;
        StartCoroutine(RequestBundleWWW());
    }

    public virtual System.Collections.IEnumerator RequestBundleWWW()
    {
        while (!Caching.ready)
        {
			Debug.Log("on caching ready loop");
			yield return 0;
        }
        WWW www = WWW.LoadFromCacheOrDownload(BundleURL, version);
        while (!www.isDone)
        {
            // Progress 0 to 1 becomes a percentage plus one, so 0.5 gives 51 and the value never
            // drops below 1.
            uniswfval.progress = Mathf.CeilToInt(www.progress * 100) + 1;
            yield return 0;
        }
        
		if(www.error != null)
		{	
			ShopScreen.flgBundleError = true;
			Application.LoadLevel("SelectArea");
		}
		else
		{
			AssetBundle bundle = www.assetBundle;
			// An empty AssetName means the bundle's main asset is used instead of a named one.
			if (AssetName == string.Empty)
				Instantiate(bundle.mainAsset);
			else
				Instantiate(bundle.LoadAsset(AssetName));

			bundle.Unload(false);
			IsLoaded = true;
		}
        // Runs on both success and error paths: frees the request and clears the loading flag
        // set in Awake.
        www.Dispose();
        uniswfval.flgOnLoadBundle = false;
        Debug.Log("loadAsset.end");
    }
}
