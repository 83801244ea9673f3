/*
 * At Start, paints the material black and fills the TextMesh from the linked DynamicMenu: the left
 * caption if isLeftButton is set, else the title if isTitle is set, else the right caption.
 */
using UnityEngine;

[System.Serializable]
public class MenuButtonScript : MonoBehaviour {

	public bool isLeftButton;
	public bool isTitle;
	public DynamicMenu menuScript;

	public virtual void Start (){
		renderer.material.color = Color.black;
		
		TextMesh txt = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		
		if (isLeftButton)
			txt.text = menuScript.GetLeftButtonText();
		else if (isTitle)
			txt.text = menuScript.GetTitleText();
		else
			txt.text = menuScript.GetRightButtonText();
	}
}
