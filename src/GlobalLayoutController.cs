using UnityEngine;
using com.dornetro.unityLibraries.L2;

/// <summary>
/// The overlay that every screen shares: header, bottom buttons, connecting indicator and the shared
/// popups, in the layout Layout_Global under the layout root.
/// </summary>
public class GlobalLayoutController {

	static GameObject Find( string path ) {
		return L2_LayoutRoot.lyaoutRootObject.transform.Find( "Layout_Global/" + path ).gameObject;
	}

	public static void SetHeaderActive( bool active ) {
		Find( "Header" ).SetActive( active );
	}

	public static void SetBottomButtonActive( bool active ) {
		Find( "BottomButton" ).SetActive( active );
	}

	public static void ViewConnecting() {
		Find( "Connecting" ).SetActive( true );
	}

	public static void HideConnecting() {
		Find( "Connecting" ).SetActive( false );
	}

	public static void ViewDiaTarinaiPopup() {
		Find( "Popup_DiaTarinai" ).GetComponent< PopupController >().OpenPopup();
	}

	public static void ViewServerError() {
		HideConnecting();
		Find( "Popup_ServerError" ).GetComponent< PopupController >().OpenPopup();
	}
}
