/*
 * Matches the canvas to the screen's height when the screen is wider than the reference resolution
 * in proportion, and otherwise to its width.
 */
using UnityEngine;

public class canvasCode : MonoBehaviour {
	
	void Start () {
	}
	void Update () {
	}
	void Awake () {
		UnityEngine.UI.CanvasScaler myCanvasScaler = gameObject.GetComponent<UnityEngine.UI.CanvasScaler>();
        float widthRatio = Screen.width / myCanvasScaler.referenceResolution.x;
        float heightRatio = Screen.height / myCanvasScaler.referenceResolution.y;
		myCanvasScaler.matchWidthOrHeight = widthRatio > heightRatio ? 1 : 0;
	}
}
