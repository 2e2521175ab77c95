/*
 * Loads each IMAGE_TYPE texture from the Resources folder "TEXTURES/" by the enum's name on first
 * request and caches it. ReleaseAllImages empties the cache and unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class Images : MonoBehaviour {
  	static Hashtable imageCache = new Hashtable();
	
	public static Texture2D getTexture (IMAGE_TYPE IMAGE_ID)  
	{
		// A missing key and a key holding null are both reloaded, so a failed load is retried on
		// the next request.
		if (imageCache[IMAGE_ID] == null) {
			if (imageCache.ContainsKey(IMAGE_ID)) {
				imageCache[IMAGE_ID] = Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D;
			} else {
				imageCache.Add(IMAGE_ID, Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D);
			}
		}
		return imageCache[IMAGE_ID] as Texture2D;
	}
	
	public static void ReleaseAllImages ()
	{
		// An empty cache skips the asset unload.
		if(imageCache.Count > 0) {
			imageCache.Clear();
			Resources.UnloadUnusedAssets();
		}
	}
}
