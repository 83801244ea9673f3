/*
 * At Start, shows text1 and text2 on two lines of the TextMesh, and OnMouseUp opens link.
 */
using UnityEngine;

[System.Serializable]
public class SoundCredit : MonoBehaviour {

	public string text1;
	public string text2;
	public string link;

	public virtual void Start (){
		var textMesh = GetComponent<TextMesh>();
		textMesh.text = text1;
		textMesh.text += "\n";
		textMesh.text += text2;
	}
	
	 
	public virtual void  OnMouseUp (){
		Application.OpenURL(link);
	}
}
