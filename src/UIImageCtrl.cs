/*
 * Shows an icon by image id on this object's UISprite. SetImage looks the id up in
 * StaticDataCenter and asks AtlasCenter to apply the atlas sprite, passing SetSprite as the
 * callback. Init records the widget's size once, at the first SetImage call, and fitMode later
 * scales sprites into that box.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UIImageCtrl : MonoBehaviour {

	public int myImageId = -1;

	//图片宽高比与自定义宽高比相比较  如果比实际的大  横向占满纵向按实际比例显示  如果实际比例小  纵向占满  横向按实际比例显示
	public bool fitMode;
	// 使用图片实际宽高
	public bool spriteSize = false;
	/// <summary>
	/// This size is captured only once, so any later resize of the widget does not change the box
	/// that fitMode fits into.
	/// </summary>
	private bool isInited;
	private float orgWidgetWidth;
	private float orgWidgetHeight;
	private UISprite _uiSprite;
	
	
	public UISprite uiSprite {
		get {
			if (null == _uiSprite) {
				_uiSprite = gameObject.GetComponent<UISprite> ();
			}
			
			if (null == _uiSprite) {
				_uiSprite = gameObject.AddComponent<UISprite> ();
			}
			
			return _uiSprite;
		}
		set {
			_uiSprite = value;
		}
	}
	
	void OnDestroy ()
	{
		if (uiSprite != null) {
			uiSprite.spriteName = null;
			uiSprite.atlas = null;
			uiSprite = null;
		}
	}
	
	// 在协程中使用时调用初始化防止因为隐藏了WIdget.Enable=false后连隐藏前的大小自动调整也无法获得
	private void Init ()
	{
		if (isInited) {
			return;
		}
		
		if (uiSprite == null) {
			return;
		}
		
		orgWidgetWidth = uiSprite.width;
		orgWidgetHeight = uiSprite.height;
		isInited = true;
	}

	// 设置图片的主控函数，在其他模块使用图片的时候应该调用这个函数
	public void SetImage (int p_nImageID)
	{
		// Returns early when the id is already shown, so calling again with the same id does not
		// reload the atlas.
		if (myImageId == p_nImageID) {
			return;
		}
		if (!isInited) {
			Init ();
		}
		myImageId = p_nImageID;
		
		ImageResData imageResData = StaticDataCenter.GetIconImageData (p_nImageID);
		// 动态资源加载
		if (imageResData != null) {
			gameObject.SetActive (true);
			uiSprite.enabled = true;
			AtlasCenter.GetInstance().SetSprite(imageResData.atlasName, imageResData.imageName, gameObject, new ImageSetCallBack(SetSprite));
		} else {
			SetSprite(null, null, gameObject);
			uiSprite.enabled = false;
		}
	}
	
	// 根据图片的结果复制，设置图片，大小
	public void SetSprite (UIAtlas atls, string uispritename, GameObject go)
	{
		if (null != go) {
			UISprite sprite = null;

			sprite = go.GetComponent<UISprite> ();
			if (!sprite) {
				sprite = go.AddComponent<UISprite> ();
			}
			sprite.atlas = atls;
			sprite.spriteName = uispritename;
			// A null atlas, as passed for an unknown image id, only clears the sprite.
			if (atls == null) {
				return;
			}
			UISpriteData atlasSpriteTemp = atls.GetSprite (uispritename);
			if (atlasSpriteTemp == null) {
				Debug.LogWarning ("Can not find atlasSprite which named " + uispritename + " in atlas named " + atls.name);
				return;
			}
			// Fits the sprite inside the recorded box and keeps its aspect ratio. A 100x50 box
			// (2.0) with a 300x100 sprite (3.0) becomes 100x33, while a 100x100 sprite (1.0)
			// becomes 50x50.
			if (fitMode) {
				float fWidgetSize = orgWidgetWidth / orgWidgetHeight;
				float fTextureSize = (float)atlasSpriteTemp.width / atlasSpriteTemp.height;
				
				// 图片的宽度比例相对窗口更大需要适配图片的宽度
				if (fTextureSize > fWidgetSize) {
					uiSprite.width = (int)orgWidgetWidth;
					uiSprite.height = (int)((float)orgWidgetWidth / fTextureSize);
				} else {
					// 图片的高度比例相对窗口更大需要适配图片的高度
					uiSprite.height = (int)orgWidgetHeight;
					uiSprite.width = (int)((float)orgWidgetHeight * fTextureSize);
				}
			} else if (spriteSize) {
				sprite.MakePixelPerfect ();
			}
		}
	}
	
	public void SetColor (Color color)
	{
		if (uiSprite != null) {
			uiSprite.color = color;
		}
	}

	public virtual void _OnImageSet ()
	{
		
	}
    
}
