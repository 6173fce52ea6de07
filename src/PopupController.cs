using UnityEngine;

/// <summary>
/// On each popup layout: opens and closes it.
/// </summary>
public class PopupController : MonoBehaviour {

	public void OpenPopup() {
		gameObject.SetActive( true );
	}

	public void ClosePopup() {
		gameObject.SetActive( false );
	}
}
