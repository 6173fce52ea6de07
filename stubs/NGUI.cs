// Stand-in for NGUI's widgets: components that hold what the scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float alpha = 1;
}

public class UITexture : MonoBehaviour {
	public Texture2D mainTexture;
	public float alpha = 1;
}
