/*
 * Static helpers that read and write string lists as files named path + name + ".txt", replacing
 * any existing file. There are two list formats: one line of entries joined by '#'
 * (SaveList2/LoadList2), or one entry per line (SaveList/LoadList). Single-string and TextAsset
 * variants are included.
 */
using UnityEngine;
using System.IO;

public class TxtLoader: MonoBehaviour {

	
	public static string path = "text/";

	public static string[] LoadListFromTxtFile2(TextAsset txt)
	{
		// An entry that contains '#' splits into extra entries, and an empty text yields one empty
		// entry.
		string[] lines = txt.text.Split('#');

		return lines;
	}


	public static void SaveList2(string[] tekstai, string name) 
	{
		StreamWriter writer = new StreamWriter (path + name + ".txt");
		string tekstas = string.Empty;
		
		for (int i=0; i<tekstai.Length; i++) {
			if(i<tekstai.Length-1)
			{
				// Example: {"a","b","c"} becomes "a#b#c", with no trailing separator.
				tekstas += tekstai[i] + "#";
			}else{
				tekstas += tekstai[i];
				
			}
		}
		
		// Written without a line break, so LoadList2 reads the last element back as it was.
		writer.Write (tekstas);
		writer.Close ();
		Debug.Log ("failas išsaugotas: " + path + name + ".txt");		
	}
	
	public static string[] LoadList2(string name, int stringSize)
	{
		StreamReader reader = new StreamReader (path + name + ".txt");
		
		string tekstas = reader.ReadToEnd();


		// stringSize does not limit how many entries are returned.
		string[] tekstai = tekstas.Split('#');
		Debug.Log ("failas ikeltas: " + path + name + ".txt");
		reader.Close ();
		return tekstai;
	}
	


	public static void SaveList(string[] tekstai, string name) 
	{
		StreamWriter writer = new StreamWriter (path + name + ".txt");
				
		for (int i=0; i<tekstai.Length; i++) {
			
			writer.WriteLine (string.Empty + tekstai[i]);
			
		}

		writer.Close ();
		Debug.Log ("failas išsaugotas: " + path + name + ".txt");
		
	}

	public static string[] LoadList(string name, int stringSize)
	{
		string[] tekstai = new string[stringSize];

		StreamReader reader = new StreamReader (path + name + ".txt");
			
		// Reads exactly stringSize lines. Past the end of the file ReadLine returns null, so
		// missing lines come back as null entries.
		for(int i=0;i<stringSize;i++)
		{
			tekstai[i]=reader.ReadLine();
			
		}

		Debug.Log ("failas ikeltas: " + path + name + ".txt");
		reader.Close ();
		return tekstai;
	}

	public static string[] LoadListFromTxtFile(TextAsset txt)
	{
		// Splitting on '\n' alone leaves any '\r' at the end of each line, and a trailing newline
		// yields a final empty entry.
		string[] lines = txt.text.Split('\n');
		return lines;
	}
	
	
	public static void SaveTxt(string tekstas, string name) 
	{
		StreamWriter writer = new StreamWriter (path + name + ".txt");
		
		writer.WriteLine (string.Empty + tekstas);
		writer.Close ();
		Debug.Log ("failas išsaugotas: " + path + name + ".txt");
	}


	public static string LoadTxt(string name)
	{
		string tekstas;
		
		StreamReader reader = new StreamReader (path + name + ".txt");
		// Reads only the first line, which matches SaveTxt writing the text followed by a line
		// break.
		tekstas=reader.ReadLine();
		Debug.Log ("failas ikeltas: " + path + name + ".txt");
		reader.Close ();
		return tekstas;		
	}

	public static string LoadTxtFromTxtFile(TextAsset txt)
	{
		return txt.text;
	}


}
