// Stand-in for NGUI's widgets (NGUI not available here): UIWidget, UISprite, UILabel, UIFont, UIAtlas hold what the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	// Would size the widget to the sprite's pixels; placeholder art has no size, so it keeps its size.
	public void MakePixelPerfect() {}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
	public UIFont bitmapFont;
}

public class UIFont : Object {}

public class UIAtlas : Object {}
