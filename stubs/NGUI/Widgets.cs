// Stand-in for NGUI's widgets (UILabel, UISprite, UIProgressBar, UISlider): holders of the text,
// colour and value that the game's scripts set. Written from what the scripts call.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	string shown;
	public string text
	{
		get { return shown; }
		set
		{
			PlayerLoop.ShowText(this, shown, value);
			shown = value;
		}
	}
}

public class UISprite : UIWidget { }

public class UIProgressBar : MonoBehaviour
{
	float current;
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }
