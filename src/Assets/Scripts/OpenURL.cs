/*
 * Opens the configured address in the system browser when a UI button calls it.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour
{
	public void OpenURLOnClick()
	{
		Application.OpenURL(this.websiteAddress);
	}

	public string websiteAddress;
}
