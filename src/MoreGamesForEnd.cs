/*
 * Shows an icon whose image URL and click link come from numbered PlayerPrefs slots; a shared
 * counter makes alternate instances use the slot three higher, and a slot whose game link equals
 * GetLink.myRatingUrl is swapped for slot 7.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MoreGamesForEnd : MonoBehaviour {

	public int itemNumber;
	private int alternateItemNumber, originalItemNumber;
	private Image render;
	private bool same;
	public static int number = 0;
	WWW www;
	void Awake(){
		// Hidden when the popup flag is NO or RemoveAds is nonzero; the rest of Awake still runs.
		if (PlayerPrefs.GetString ("CanshowCustomPopup") == "NO" || PlayerPrefs.GetInt ("RemoveAds") != 0) {
			this.gameObject.SetActive (false);
		}
		originalItemNumber = itemNumber;
		alternateItemNumber = itemNumber + 3;
		number++;

	}

	void Start () {
		// Counter parity picks the slot: with itemNumber 2, an even count gives slot 5, while an
		// odd count keeps slot 2.
		if (number % 2 == 0) {
			itemNumber = alternateItemNumber;
		} else {
			itemNumber = originalItemNumber;
		}
		render = GetComponent<Image> ();
		ChangeIcon ();
	}

	void Update () {

	}

	private void ChangeIcon(){
		same = false;
		if (PlayerPrefs.GetString ("Game"+ itemNumber +"Url") == GetLink.myRatingUrl) {
			same = true;
		}
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString("Image" + itemNumber + "Url")));
		} else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString("Image7Url")));
		}
	}

	public void ImageClicked(){
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + itemNumber + "Url"));
		} else {
			
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}
	private IEnumerator downloadImg(string url){
		Texture2D texture = new Texture2D(1,1);
		WWW www = new WWW(url);
		yield return www;
		// On a download error the coroutine stops and the Image keeps its current sprite.
		if (!string.IsNullOrEmpty (www.error)) {
			yield break;
		}
		www.LoadImageIntoTexture(texture);
		Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;
	}
}
