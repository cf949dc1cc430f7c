/*
 * Steps through a fixed list of words one letter at a time. Each press of the A key appends the
 * current letter to str and replaces the displayed letter object with the next one. After the last
 * letter it starts the next word, wrapping around the list.
 */
using UnityEngine;

public class testwordbse : MonoBehaviour {

	
	public int totlaitems;
	public int num;
	public string word=string.Empty;
	public char letter;
	public string stringToEdit;
	public char A;
	public string str;
	private string[] strArray = new string[]{"BHASSU","RAT","BOTTOM","LEFTER","WRIGHTEWR","COMPOSE"};
	public GameObject[] alphabets;
	private GameObject letterToShow;
	public int count = 0;
	public int j = -1;

	void Awake(){
		j = 0;
		word = strArray[count];
		totlaitems = word.Length;
		// Letters map to prefabs by their ASCII offset from 'A', so alphabets needs its prefabs in
		// A–Z order. For example, 'B' (66) selects index 1.
		letterToShow = Instantiate (alphabets[word[j]-65],Vector3.one,Quaternion.identity) as GameObject;
		
	}

	void Update(){

		if(Input.GetKeyDown(KeyCode.A)){
			CheckNumbers();
		}
	}
	

	void CheckNumbers(){
		if(totlaitems>0){
			j = j+1;
			totlaitems--;
			print("totalitems" + totlaitems);

			str = str + word[j-1].ToString();
			print("J is " + j);
			

			print(" Number is " + (word[j-1]-65 ) +" word is " + (word[j-1]));
			Destroy (letterToShow);
			// On the last letter nothing new is spawned here, because the next word's first letter
			// is spawned below.
			if(totlaitems!=0)
				letterToShow = Instantiate (alphabets[word[j]-65],Vector3.one,Quaternion.identity) as GameObject;

			if(totlaitems<=0){
				str = string.Empty;

				print ("mission over");
				print ("start new  mission");
				// The modulo wraps from the last word back to the first.
				count = (count + 1) % strArray.Length;
				word = strArray[count];
				totlaitems = word.Length;
				j=0;
				letterToShow = Instantiate (alphabets[word[j]-65],Vector3.one,Quaternion.identity) as GameObject;
			}

		}

	}

}
