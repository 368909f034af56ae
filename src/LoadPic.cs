/*
 * Replaces an Image's sprite with a full-texture sprite built from a Resources texture, with its
 * pivot at the bottom-left.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadPic
{
	public static void loadPic (Image pic,string url)
	{
		pic.sprite= null;
		Texture2D texture = Resources.Load(url, typeof(Texture2D)) as Texture2D;
		
		pic.sprite = Sprite.Create(texture,new Rect(0,0,texture.width,texture.height),new Vector2(0,0));
	}
}
