/*
 * Caches sprites and textures from Resources, keyed by slug alone, in dictionaries created in
 * Start, so nothing can be loaded before Start runs. Once a slug is cached, later calls return it
 * even when they pass a different findIn folder. A missing asset is cached as null and is never
 * retried.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImageLoader : MonoBehaviour {

	public static ImageLoader instence;

	public Dictionary<string, Sprite> loadedImages;
	public Dictionary<string, Texture> loadedTextures;

	private void Start()
	{
		loadedImages = new Dictionary<string, Sprite>();
		loadedTextures = new Dictionary<string, Texture>();
		instence = this;
		DontDestroyOnLoad (this);
	}

	public Sprite LoadImage(string slug){
		if (loadedImages.ContainsKey (slug)) {
			return loadedImages [slug];
		} else {
			Sprite img = Resources.Load<Sprite> ("Sprites/" + slug);
			loadedImages.Add (slug, img);
			return img;
		}
	}

	public Sprite LoadImage(string slug, string findIn){
		if (loadedImages.ContainsKey (slug)) {
			return loadedImages [slug];
		} else {
			Sprite img = Resources.Load<Sprite> (findIn + "/" + slug);
			loadedImages.Add (slug, img);
			return img;
		}
	}

	public Texture LoadTexture(string slug, string findIn){
		if (loadedTextures.ContainsKey (slug)) {
			return loadedTextures [slug];
		} else {
			Debug.Log ("Loading " + slug);
			Texture img = Resources.Load<Texture> (findIn + "/" + slug);
			loadedTextures.Add (slug, img);
			return img;
		}
	}
}
