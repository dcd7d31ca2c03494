/*
 * Serializable holder for an app store's test-mode flag, app ID and key.
 */
using UnityEngine;

namespace AppStoresSupport
{
	[System.Serializable]
	public class AppStoreSetting
	{
		public bool IsTestMode;
		public string AppID = string.Empty;
		public string AppKey = string.Empty;
	}
}
