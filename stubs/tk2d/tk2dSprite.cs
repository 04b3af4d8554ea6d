// Replacement for 2D Toolkit's tk2dSprite and tk2dTextMesh (a Unity asset that no registry serves),
// written for this project from its callers: a sprite's color, scale and sprite id, and a text.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);
	public int spriteId;

	// The names of the sprites in the sprite's collection, in id order: the host gives them.
	public string[] collection = new string[0];

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	// Picks the name's index in the collection; a name the collection lacks changes nothing.
	public void SetSprite(string spriteName)
	{
		int index = Array.IndexOf(collection, spriteName);
		if (index >= 0)
		{
			spriteId = index;
		}
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
}
