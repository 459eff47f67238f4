/*
 * Provides a singleton whose upload method returns an empty string for every input.
 */
using UnityEngine;

public class FileUpload : MonoBehaviour {
	public static FileUpload Instance;
	
	void Awake() {
		Instance = this;
	}
	public string fnFileUpload(string filePathName, string ftpUrl, int port, string remote) {
		return string.Empty;
	}
}
