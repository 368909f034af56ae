using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The url is a Resources path without extension. The sprite covers the whole texture with its
/// pivot at the bottom-left.
/// </summary>
public class LoadPic
{
	public static void loadPic (Image pic,string url)
	{
		pic.sprite= null;
		Texture2D tag = Resources.Load(url, typeof(Texture2D)) as Texture2D;
		
		Sprite mySprite = Sprite.Create(tag,new Rect(0,0,tag.width,tag.height),new Vector2(0,0));
		pic.sprite = mySprite;
	}
}
