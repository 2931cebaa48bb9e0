using UnityEngine;

/// <summary>
/// The start, on StartScene: loads the word list and the dialog list from Resources into pubvar from
/// index 1, prepares the session and its textures, and opens test 6.
/// </summary>
public class StartSceneCode : MonoBehaviour {
	private pubvar myPubvar = new pubvar();

	void Start() {
		// dict.txt: wid, sntid, photox, engword, chnword, fn, avoiditems, preferitems; tab-separated.
		string[][] rows = Rows("dict");
		for (int i = 1; i <= rows.Length; i++) {
			string[] f = rows[i - 1];
			pubvar.mydic.wid[i] = int.Parse(f[0]);
			pubvar.mydic.sntid[i] = int.Parse(f[1]);
			pubvar.mydic.photox[i] = f[2];
			pubvar.mydic.engword[i] = f[3];
			pubvar.mydic.chnword[i] = f[4];
			pubvar.mydic.fn[i] = f[5];
			pubvar.mydic.avoiditems[i] = f[6];
			pubvar.mydic.preferitems[i] = f[7];
		}
		pubvar.TotalNumVoc = rows.Length;
		pubvar.myint = pubvar.TotalNumVoc + 1;
		// dialog.txt: did, dsntid, photox, engword1, chnword1, engword2, chnword2, fn1, fn2, avoiditems, preferitems.
		rows = Rows("dialog");
		for (int i = 1; i <= rows.Length; i++) {
			string[] f = rows[i - 1];
			pubvar.mydialog.did[i] = int.Parse(f[0]);
			pubvar.mydialog.dsntid[i] = int.Parse(f[1]);
			pubvar.mydialog.photox[i] = f[2];
			pubvar.mydialog.engword1[i] = f[3];
			pubvar.mydialog.chnword1[i] = f[4];
			pubvar.mydialog.engword2[i] = f[5];
			pubvar.mydialog.chnword2[i] = f[6];
			pubvar.mydialog.fn1[i] = f[7];
			pubvar.mydialog.fn2[i] = f[8];
			pubvar.mydialog.avoiditems[i] = f[9];
			pubvar.mydialog.preferitems[i] = f[10];
		}
		pubvar.TotalNumDialog = rows.Length;
		pubvar.myintDia = pubvar.TotalNumDialog + 1;
		myPubvar.Init_IdMap();
		myPubvar.InitMyPick();
		// The answer field empty, filled and active, and the highlight of the answer that is playing.
		pubvar.aa1 = myPubvar.MakeTex(2, 2, new Color(1f, 1f, 1f, 1f));
		pubvar.aa2 = myPubvar.MakeTex(2, 2, new Color(1f, 1f, 0.8f, 1f));
		pubvar.aa3 = myPubvar.MakeTex(2, 2, new Color(0.8f, 0.9f, 1f, 1f));
		pubvar.aa6 = myPubvar.MakeTex(2, 2, new Color(1f, 0.9f, 0.3f, 1f));
		Application.LoadLevel("p6Scene");
	}

	/// <summary>The rows of a tab-separated text resource, each split into its fields.</summary>
	string[][] Rows(string resource) {
		string[] lines = ((TextAsset)Resources.Load(resource)).text.TrimEnd('\r', '\n').Split('\n');
		string[][] rows = new string[lines.Length][];
		for (int i = 0; i < lines.Length; i++) rows[i] = lines[i].TrimEnd('\r').Split('\t');
		return rows;
	}
}
