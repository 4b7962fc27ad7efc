// Stand-ins for the NGUI widgets the game's scripts use (UILabel, UIButton, UISprite, UIPanel): each keeps
// the value the scripts read and write. NGUI draws nothing here; its click handlers are the scene's
// script methods, which the player calls with send.
using UnityEngine;

public class UILabel : Component
{
	public string text = "";

	internal override string State {
		get { return " text=" + text.Replace ("\n", "\\n"); }
	}
}

public class UIButton : Component
{
	public string normalSprite = "";
	public bool isEnabled = true;

	internal override string State {
		get { return " normalSprite=" + normalSprite + " isEnabled=" + isEnabled; }
	}
}

public class UISprite : Component
{
	public string spriteName = "";

	internal override string State {
		get { return " spriteName=" + spriteName; }
	}
}

public class UIPanel : Component
{
	public Vector2 clipOffset;

	internal override string State {
		get { return " clipOffset=" + clipOffset; }
	}
}
