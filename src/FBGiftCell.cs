/*
 * One row for an incoming gift request. Start hooks the accept and delete buttons; Populate stores
 * the request and both callbacks, writes the "sent you a gift" text and loads the friend's picture
 * the same way as in FBFriendCell. A click passes the cell itself to the stored callback, so the
 * owner can read Request. Dispose clears the callbacks and unhooks the buttons, and OnDestroy
 * calls it.
 */
using UnityEngine;
using System.Collections;
using Engine;
using System;

public class FBGiftCell : MonoBehaviour {
	public tk2dSprite Image;
	public tk2dTextMesh Name;
	public tk2dUIItem AcceptButton;
	public tk2dUIItem DeleteButton;

	public FBRequest Request {
		get;
		private set;
	}

	private Action <FBGiftCell> OnAccept;
	private Action <FBGiftCell> OnDelete;

	// Use this for initialization
	void Start () {
		if (AcceptButton != null) {
			AcceptButton.OnClick += AcceptButton_OnClick;
		}

		if (DeleteButton != null) {
			DeleteButton.OnClick += DeleteButton_OnClick;
		}
	}

	public void Populate(FBRequest request, FBUser friend, Action <FBGiftCell> onAccept, Action <FBGiftCell> onDelete) { 
		Request = request;
		OnAccept = onAccept;
		OnDelete = onDelete;

		// With no friend the text falls back to "A friend"; the text is written only when the
		// request has a sender.
		string nameText = friend != null ? friend.FirstName : "A friend";

		if (Name != null && request.From != null) {
			Name.text = nameText + " sent you a gift.";
		}

		// With no friend no download starts and Image keeps whatever texture it had.
		if (friend != null) {

		string url = friend.ImageUrl;

		StartCoroutine(LoadProfilePic(url, (t) => {
			if (t == null) {
				Debug.LogError("Bad texture from profile pic");
				return;
			}
			
			Renderer r = Image.gameObject.GetComponent<Renderer>();
			r.material.mainTexture = t;
			
			MeshFilter f = Image.gameObject.GetComponent<MeshFilter>();
			
			Vector2[] vectors = f.sharedMesh.uv;
			
			vectors[0] = new Vector2(0, 0);
			vectors[1] = new Vector2(1, 0);
			vectors[2] = new Vector2(0, 1);
			vectors[3] = new Vector2(1, 1);
			
			f.sharedMesh.uv = vectors;
		}));
		}
	}

	/// <summary>
	/// May run twice, once explicitly and again from OnDestroy; removing a handler that is no
	/// longer attached does nothing in C#.
	/// </summary>
	public void Dispose () {
		OnAccept = null;
		OnDelete = null;
		Request = null;

		if (AcceptButton != null) {
			AcceptButton.OnClick -= AcceptButton_OnClick;
		}
		
		if (DeleteButton != null) {
			DeleteButton.OnClick -= DeleteButton_OnClick;
		}
	}

	void OnDestroy () {
		Dispose ();
	}

	/// <summary>
	/// After Dispose the callbacks are null, so clicks are ignored.
	/// </summary>
	void DeleteButton_OnClick ()
	{
		if (OnDelete != null)
			OnDelete (this);
	}

	void AcceptButton_OnClick ()
	{
		if (OnAccept != null)
			OnAccept (this);
	}

	private IEnumerator LoadProfilePic(string url, Action <Texture2D> callback) {
		using (WWW www = new WWW(url)) {
			yield return www;
			
			if (callback != null)
				callback(www.texture); 
		}
	}
}
