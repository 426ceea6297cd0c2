using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// The localizer: ChooseText then DoitYourSelf(key) writes the key's English string into the chosen
// Text; FindText(key) sends Writeit with it to this object. An unknown key changes nothing.
public class Languager : MonoBehaviour {
	// Resources/Languages.txt, one "key=English text" a line, read once for every object.
	static Dictionary<string,string> Words;
	Text Chosen;

	static bool Find(string key, out string word){
	if(Words==null){
	Words=new Dictionary<string,string>();
	foreach(string line in Resources.Load<TextAsset>("Languages").text.Split('\r','\n')){
	int i=line.IndexOf('=');
	if(i>0){
	Words[line.Substring(0,i)]=line.Substring(i+1);}
	}
	}
	return Words.TryGetValue(key,out word);
	}

	void ChooseText(Text x){
	Chosen=x;
	}

	void DoitYourSelf(string key){
	string word;
	if(Find(key,out word)){
	Chosen.text=word;}
	}

	void FindText(string key){
	string word;
	if(Find(key,out word)){
	gameObject.SendMessage("Writeit",word);}
	}
}
