/*
 * Shows a texture from a bundle on the sibling UITexture by numeric id. SetTexture looks up the
 * TextureData record, asks AssetBundleLoader to load its file, and LoadTextureFileOver applies it
 * through SetTextureInfo, setting UVs and optionally size. A reference count is taken per load and
 * given back on the next change, on ReleaseTexture or on destroy.
 */
using UnityEngine;

[RequireComponent( typeof( UITexture) )]
public class UITextureCtrl : MonoBehaviour {
	public bool autoFix 	= true;
	public bool keepingRatio = true;		
	public int fixImageID = -1;
	public bool spriteSize = false;

	public bool clearBeforeChange = false;

	private TextureData texturedata = null;
	
	private UITexture _uiTexture;
	
	public UITexture uiTexture {
		get {
			if( _uiTexture == null ) {
				_uiTexture = gameObject.GetComponent<UITexture>();
			}
			
			return _uiTexture;
		}
		set {
			_uiTexture = value;
		}
	}
	
	void Start() {
		// Only ids above 0 are loaded at start.
		if( fixImageID > 0 ) {
			SetTexture( fixImageID );
		}
	}
	
	void OnDestroy() {
		ReleaseTexture();
	}
	
	public void ReleaseTexture() {
		if( uiTexture != null &&  texturedata != null ) {
			uiTexture.mainTexture = null;
			// Clearing the cached reference makes the getter look up UITexture again.
			uiTexture = null;

			AssetBundleLoader.GetInstance().RemoveAssetRefCount( texturedata.textureName, false );
			texturedata = null;
			myImageId = -1;
		}
	}
	
	int myImageId = -1;
	public bool SetTexture( int textureID ) {
		// Repeating the current id returns true without reloading; ReleaseTexture resets myImageId
		// to -1 so the same id loads again.
		if ( myImageId == textureID )
			return true;
		myImageId = textureID;

		// The previous texture's reference is returned before the new load; with clearBeforeChange the texture is also cleared.
		if( texturedata != null ) {
			AssetBundleLoader.GetInstance().RemoveAssetRefCount( texturedata.textureName, false );
			if( clearBeforeChange )
				uiTexture.mainTexture = null;
		}

		texturedata = TextureDataDataCenter.GetTemplateVO( textureID, true );
		if( texturedata != null ) {
			gameObject.SetActive( true );
			// An empty textureName still returns true, but nothing is loaded.
			if ( !string.IsNullOrEmpty( texturedata.textureName ) ) {
				AssetBundleLoader.GetInstance().LoadAsset( texturedata.textureName, LoadTextureFileOver );
			}
			return true;
		}
		else {
			// Unknown id disables the UITexture.
			SetTextureInfo(null);
			return false;
		}
	}

	/*
	 * 【回调】加载了贴图
	 */
	public void LoadTextureFileOver( string textureName ) {
		// The loaded asset is read from the loader's shared table by name.
		Texture2D texture2d = AssetBundleLoader.assets[textureName] as Texture2D;
		if (texture2d == null) {
			Debug.LogError("LoadTextureFileOver: Convert " + textureName + " to Texture failed.");
			return;
		}
		SetTextureInfo (texture2d);
	}

	public void SetTextureInfo(Texture2D texture2d) {
		if (null != uiTexture) {
			if (texture2d == null) {
				uiTexture.enabled = false;
				Debug.LogWarning ("Can not find texture, it is null");
				return;
			}
			uiTexture.enabled = true;
			uiTexture.mainTexture = texture2d;

			// bWhole uses the full texture; otherwise x, y, w, h select a UV sub-rectangle.
			if( texturedata.bWhole ) {
				uiTexture.uvRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
			}
			else {
				uiTexture.uvRect = new Rect(texturedata.x, texturedata.y, texturedata.w, texturedata.h);
			}
			if( spriteSize ) {
				uiTexture.MakePixelPerfect();
				// Example: a 512-wide texture with w 0.25 gives width 128.
				uiTexture.width = texturedata.bWhole ? texture2d.width : (int)(texture2d.width * texturedata.w);
				uiTexture.height = texturedata.bWhole ? texture2d.height : (int)(texture2d.height * texturedata.h);
			}
			return;
		}
	}
}
