// Stand-in for the 2D Toolkit plugin: the text and sprite components the game's scripts set.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}
