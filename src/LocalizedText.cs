/*
 * Sets the TextMesh text in Awake from the entry whose lang equals the system language name as a
 * string. When several entries match, the last one wins; when none match, the authored text stays.
 */
using UnityEngine;

[System.Serializable]
public class CustomLocalizedText {

	public string lang;
	public string lText;

}

[System.Serializable]
public class LocalizedText : MonoBehaviour {

	public CustomLocalizedText[] texts;

	TextMesh txt;
	
	 
	public virtual void  Awake (){
		txt = (TextMesh)GetComponent(typeof(TextMesh));
		SetText();
	}
	
	public virtual void SetText () {
		foreach (var text in texts){
			if (text.lang == GetSystemLang()) txt.text = text.lText;
		}
	}
	
	public virtual string GetSystemLang () {
		return Application.systemLanguage.ToString();
	}

}
