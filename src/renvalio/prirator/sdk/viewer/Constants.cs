/*
 * Gathers the SDK's shared string values in one place: version fields, CRS codes, startup and
 * login keys, render modes, slice modes, error codes, setting names and notification types. Each
 * is a public static field rather than const or readonly, so an assignment anywhere changes it for
 * every user in the process.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class Constants {
/// <summary>
/// These are local fields; BridgeViewer.getSDKVersion and getSDKDate read their values from the far
/// side instead, so the two sources can disagree.
/// </summary>
public static string SDK_VERSION="24.4.0";
public static string SDK_DATE="2024.08.27";
/// <summary>
/// Coordinate.crs and transformCoordinate's targetCRS are plain strings, so this text can be used
/// in either.
/// </summary>
public static string CRS_WGS84="4326";
public static string LOGIN_PROVIDER_BENTLEY_IMS="bi";
/// <summary>
/// Each field's text is the key itself: renaming the field is harmless, but changing its text
/// changes the key that is used.
/// </summary>
public static string STARTUP_USE_SHADOW_DOM="useShadowDom";
public static string STARTUP_CRS="crs";
public static string STARTUP_APP_STATE="appState";
public static string STARTUP_ALLOW_INCLUDE_CREDENTIALS="allowIncludeCredentials";
public static string STARTUP_THROTTLE_ANIMATION_SIGNALS="throttleAnimationSignals";
public static string STARTUP_AUTO_LOGIN="autoLogin";
public static string STARTUP_PRESET_LOGIN="presetLogin";
public static string STARTUP_VIEW_POSITION="startupViewPosition";
public static string STARTUP_FOCUS_POSITION="startupFocusPosition";
public static string STARTUP_PAN="startupPan";
public static string STARTUP_TILT="startupTilt";
public static string STARTUP_ROLL="startupSliceRoll";
public static string STARTUP_FOV="startupFov";
public static string STARTUP_SKIP_VIEWS="startupSkipViews";
public static string STARTUP_PUBLICATION_DOCUMENT="publicationDocument";
public static string STARTUP_PUBLICATION_DOCUMENT_NAME="publicationDocumentName";
public static string FOCUS_LIMIT_TO_VIEW="focusLimitToView";
public static string STARTUP_ADD_MAPOBJECT_RESOURCE_PROPERTIES="startupAddMapobjectResourceProperties";
public static string STARTUP_ADD_MAPOBJECT_CAMERA_PROPERTIES="startupAddMapobjectCameraProperties";
public static string STARTUP_PIXELSIZE="startupSlicePixelsize";
public static string STARTUP_SLICE_THICKNESS="startupSliceThickness";
public static string STARTUP_SLICE_MODE="startupSliceMode";
public static string STARTUP_SLICE_POINT1="startupSlicePoint1";
public static string STARTUP_SLICE_POINT2="startupSlicePoint2";
public static string STARTUP_SLICE_POINT3="startupSlicePoint3";
public static string STARTUP_PHOTO_ID="startupPhotoId";
public static string STARTUP_DIRECTION="startupDirection";
public static string STARTUP_BENTLEY_IMS_ENABLE="bentleyImsEnable";
public static string STARTUP_BENTLEY_IMS_CLIENT_ID="bentleyImsClientId";
public static string STARTUP_BENTLEY_IMS_REDIRECT_URL="bentleyImsRedirectUrl";
public static string STARTUP_DISABLE_NOTIFICATIONS="disableNotifications";
/// <summary>
/// This is a CRS text of its own, separate from the numeric CRS code above.
/// </summary>
public static string CRS_FIRST_RESOURCE="firstResource";
public static string LOGINMODE_CLOUD="cloud";
public static string LOGINMODE_PUBLISHER="publisher";
public static string LOGINMODE_GUEST_CLOUD="guest_cloud";
public static string LOGINMODE_GUEST_PUBLISHER="guest_publisher";
public static string LOGINMODE_BENTLEY_CLOUD="cloud_bentley";
public static string LOGINMODE_BENTLEY_PUBLISHER="publisher_bentley";
/// <summary>
/// The LOGIN_ group holds key names, while the LOGINMODE_ group above holds values.
/// </summary>
public static string LOGIN_MODE="mode";
public static string LOGIN_HOST="host";
public static string LOGIN_USERNAME="username";
public static string LOGIN_PASSWORD="password";
public static string LOGIN_ACCESS_PROVIDER="accessProvider";
public static string LOGIN_PUBLICATION_NAME="publicationName";
public static string LOGIN_PATH_PREFIX="pathPrefix";
public static string LOGIN_PUBLISHER_API_VERSION="publisherApiVersion";
public static string LOGIN_PUBLICATION_PUBLIC_ID="publicationPublicId";
public static string LOGIN_BOOKMARK_PUBLIC_ID="bookmarkPublicId";
/// <summary>
/// addView and addViewWithOptions take renderMode as a plain string, so any of these texts can be
/// passed to them.
/// </summary>
public static string RENDER_MODE_2D="2d";
public static string RENDER_MODE_3D="3d";
public static string RENDER_MODE_PHOTO_SPHERICAL="photo_spherical";
public static string RENDER_MODE_PHOTO_PLANAR="photo_uav";
public static string RENDER_MODE_PHOTO_OBLIQUE="photo_oblique";
public static string RENDER_MODE_SLICE="slice";
/// <summary>
/// Slice modes are compared as text. Do not read the digits as numbers.
/// </summary>
public static string SLICE_MODE_HORIZONTAL_1POINT="11";
public static string SLICE_MODE_VERTICAL_2POINTS="12";
public static string SLICE_MODE_HORIZONTAL_3POINT="16";
public static string SLICE_MODE_FREE_3POINTS="12";
public static string ADD_VIEW_ERROR_TOO_MANY_VIEWS="too_many_views";
public static string ADD_VIEW_ERROR_RENDER_MODE_NOT_AVAILABLE="render_mode_not_available";
public static string ADD_VIEW_ERROR_PHOTO_NOT_FOUND="photo_not_found";
public static string ADD_VIEW_ERROR_SLICE_INVALID="slice_invalid";
/// <summary>
/// This shares its text with ADD_VIEW_ERROR_PHOTO_NOT_FOUND, so a string comparison against either
/// field matches both.
/// </summary>
public static string ERROR_PHOTO_NOT_FOUND="photo_not_found";
public static string ERROR_INVALID_ARGUMENT="invalid_argument";
public static string SET_FOCUS_ERROR_NO_PHOTO_FOUND="no_photo_found";
/// <summary>
/// getSetting and setSetting in BridgeViewer take the name as a plain string, so these texts can be
/// passed as that name.
/// </summary>
public static string SETTING_SYNCHRONIZE_VIEWS="synchronizeViews";
public static string SETTING_SYNCHRONIZE_REFERENCE_FROM_VIEWS="synchronizeReferenceFromViews";
public static string SETTING_SYNCHRONIZE_VIEWS_FROM_REFERENCE="synchronizeViewsFromReference";
public static string SETTING_GROUND_HEIGHT="groundHeight";
public static string SETTING_GESTURE_PRESET="gesturePreset";
/// <summary>
/// These are the three notification type texts, kept as plain strings like the rest.
/// </summary>
public static string NOTIFICATION_TYPE_INFO="info";
public static string NOTIFICATION_TYPE_ERROR="error";
public static string NOTIFICATION_TYPE_WARNING="warning";
/// <summary>
/// The class keeps no instance state, so creating an instance gives nothing beyond the static
/// fields.
/// </summary>
public Constants(){
}
}
}
