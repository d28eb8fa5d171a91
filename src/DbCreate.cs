using UnityEngine;
using System.Collections;
using System.IO;

public class DbCreate : MonoBehaviour
{
		
	
	IEnumerator Start ()
	{	
		
		// Copied from the bundle only when absent, so data written on the device survives
		// restarts.
		string DbPath = Application.persistentDataPath + "/BRITETRA.db";
	
		if (!File.Exists (DbPath)) {	
			
					
			// The jar:file path reads the file from inside the Android package.
			WWW wwwBritetra = new WWW ("jar:file://" + Application.dataPath + "!/assets/BRITETRA.db");
			// Waits for the read to finish; before that bytes is empty.
			yield return wwwBritetra;
			File.WriteAllBytes (DbPath, wwwBritetra.bytes);
	
		}
		
		DbAccess db = new DbAccess ("URI=file:" + DbPath);			
	
		db.CloseSqlConnection ();			
	
	}	
	
	//延迟销毁
	void Releas ()
	{
		Invoke ("onRelease", 3);
	
	}
		
}
