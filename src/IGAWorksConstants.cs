/// <summary>
/// Enumerated settings and callback type names used by the IGAWorks config and callbacks.
/// </summary>
public class IGAWorksConstants {

	/// <summary>
	/// IGAWorksConfig.logLevel defaults to DEBUG, the highest of these three.
	/// </summary>
	public const int LOGLEVEL_ERROR = 0;
	public const int LOGLEVEL_WARN = 1;
	public const int LOGLEVEL_DEBUG = 2;

	public const int ORIENTATION_PORTRAIT = 0;
	/// <summary>
	/// IGAWorksConfig.orientation defaults to LANDSCAPE.
	/// </summary>
	public const int ORIENTATION_LANDSCAPE = 1;

	/// <summary>
	/// IGAWorksConfig.loginUISwitch defaults to USE_WIDGET.
	/// </summary>
	public const int DEFAULT = 0;
	public const int USE_WIDGET = 1;
	public const int USE_STANDARD = 2;

	public const string CALLBACKTYPE_firstTimeExperience = "firstTimeExperience";
	public const string CALLBACKTYPE_Buy = "Buy";

	public const string CALLBACKTYPE_SetUserId = "SetUserId";
	public const string CALLBACKTYPE_LiveOpsInitPush = "LiveOpsInitPush";
	/// <summary>
	/// This type, firstTimeExperience and Buy have no case in the callback switch, so such
	/// callbacks are ignored.
	/// </summary>
	public const string CALLBACKTYPE_LiveOpsPopupGetPopups = "LiveOpsPopupGetPopups";
	public const string CALLBACKTYPE_LiveOpsPopupShowPopups = "LiveOpsPopupShowPopups";
	public const string CALLBACKTYPE_LiveOpsPopupDestroyPopup = "LiveOpsPopupDestroyPopup";
	public const string CALLBACKTYPE_LiveOpsPopupDestroyAllPopups = "LiveOpsPopupDestroyAllPopups";
	public const string CALLBACKTYPE_onCancelPopupBtnClick = "onCancelPopupBtnClick";
	public const string CALLBACKTYPE_onPopupClick = "onPopupClick";
}
