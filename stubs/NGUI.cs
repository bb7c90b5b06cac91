// Stand-in for the NGUI widgets that the menu uses; NGUI itself is not here, and nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	
	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UI2DSprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text = "";
}
