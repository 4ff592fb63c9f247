// Stand-in for 2D Toolkit (tk2d): not the toolkit; only the members that src/ calls.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);

	public string SpriteName {
		get;
		private set;
	}

	void Awake ()
	{
		gameObject.AddComponent <Renderer> ();
		gameObject.AddComponent <MeshFilter> ().sharedMesh = new Mesh { uv = new Vector2 [4] };
	}

	public void SetSprite (string name)
	{
		SpriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
	public Vector3 scale = new Vector3 (1, 1, 1);

	void Awake ()
	{
		gameObject.AddComponent <Renderer> ();
	}
}

public class tk2dUIItem : MonoBehaviour {
	public event Action OnClick;

	// The host's click.
	public void Click ()
	{
		if (OnClick != null) {
			OnClick ();
		}
	}
}

public class tk2dUIToggleButton : MonoBehaviour {
	/// <summary>
	/// A plain field here; tk2d's IsOn setter also updates the button.
	/// </summary>
	public bool IsOn;
}
