/*
 * On enable, writes three debug logs for the UI tree under this object. The first gives each
 * UISprite with its atlas and sprite name. The second gives each UITexture with its texture name.
 * The third gives each UILabel with its font, and entries with no asset are marked as null.
 */
using UnityEngine;

public class UIPanelDebug : MonoBehaviour 
{

	void OnEnable () 
    {
	    PrintLogAllSprite();

	}



    /// <summary>
    /// 打印界面上的所有图集信息
    /// </summary>
    public void PrintLogAllSprite()
    {
        string alladd = this.name + " sprites:\n";
        // Passing true also collects components on inactive children, so hidden widgets are listed
        // too.
        UISprite[] allsprites = this.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite s in allsprites)
        {
            if (s.atlas != null)
                alladd += s.name + "\t" + s.atlas.name + "\t" + s.spriteName + "\n";
            else
                alladd += s.name + "\t atlas is null. \n";
        }
        Debug.Log(alladd);

        alladd = this.name + " textures:\n";
        UITexture[] alltexture = this.GetComponentsInChildren<UITexture>(true);
        foreach (UITexture t in alltexture)
        {
            if (t.mainTexture != null)
                alladd += t.name + "\t" + t.mainTexture.name + "\n";
            else
                alladd += t.name + "\t mainTexture is null \n";
        }
        Debug.Log(alladd);

        alladd = this.name + " fonts:\n";
        UILabel[] alllabel = this.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel l in alllabel)
        {
            // The true-type font is checked before the bitmap font, so a label with both is
            // reported under its true-type font.
            if (l.trueTypeFont != null)
                alladd += l.name + "\t" + l.trueTypeFont.name + "\n";
            else if (l.bitmapFont != null)
                alladd += l.name + "\t" + l.bitmapFont.name + "\n";
            else
                alladd += l.name + "\t font is null \n";

        }

        Debug.Log(alladd);

    }
}
