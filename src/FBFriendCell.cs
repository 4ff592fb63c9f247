/*
 * Shows one friend in a list: Populate writes the name, downloads the profile image with WWW in a
 * coroutine and, when it arrives, puts it on the Image sprite's material and resets the mesh UVs
 * so the whole texture covers the quad. IsChecked reports the checkbox state, or false when no
 * checkbox is assigned.
 */
using UnityEngine;
using System.Collections;
using Engine;
using System;

public class FBFriendCell : MonoBehaviour {
	public tk2dSprite Image;
	public tk2dTextMesh Name;
	public tk2dUIToggleButton Checkbox;

	public FBUser User {
		get;
		set;
	}

	// Use this for initialization
	void Start () {

	}


	public bool IsChecked() {
		if (Checkbox == null)
			return false;

		return Checkbox.IsOn;
	}


	public void Populate(FBUser user) { 
		if (Name != null && !string.IsNullOrEmpty(user.Name))
			Name.text = user.Name;

		StartCoroutine(LoadProfilePic(user.ImageUrl, (t) => {
			if (t == null) {
				Debug.LogError("Bad texture from profile pic");
				return;
			}

			Renderer r = Image.gameObject.GetComponent<Renderer>();
			r.material.mainTexture = t;

			MeshFilter f = Image.gameObject.GetComponent<MeshFilter>();

			// Sets the four UV corners to the full 0..1 range; this writes sharedMesh, so every
			// renderer using that mesh gets the same UVs.
			Vector2[] vectors = f.sharedMesh.uv;

			vectors[0] = new Vector2(0, 0);
			vectors[1] = new Vector2(1, 0);
			vectors[2] = new Vector2(0, 1);
			vectors[3] = new Vector2(1, 1);

			f.sharedMesh.uv = vectors;
		}));

		// Set right away, while the picture is still downloading and may arrive later.
		User = user;
	}

	private IEnumerator LoadProfilePic(string url, Action <Texture2D> callback) {
		using (WWW www = new WWW(url)) {
			yield return www;

			if (callback != null)
				callback(www.texture); 
		}
	}
}
