using UnityEngine;
using System.Collections;

public class KongregateAPI : MonoBehaviour
{
	bool isKongregateReady = false;
	int	userId;
	string username;
	string gameAuthToken;
	
	void Awake()
	{
		// Kept across scene loads so the user data stays available after the intro.
		DontDestroyOnLoad(this);
		// Next line loads the KongregateAPI. Change callback function if desired
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');};");
		StartCoroutine(CopyrightProtection()); // Never, ever delete this! Thanks!
	}
	
	void Start()
	{
	}
	
	// Next function called by Kongregate API when ready
	void OnKongregateAPILoaded(string userInfoString)
	{
		isKongregateReady = true;
		// Expects id|name|token; with fewer than three fields or a non-numeric id this throws.
		string[] sUserInfo = userInfoString.Split('|');
		userId = int.Parse(sUserInfo[0]);
		username = sUserInfo[1];
		gameAuthToken = sUserInfo[2];
	}
	
	IEnumerator CopyrightProtection()
	{
		// Runs once, ten minutes after load; the host check below is not repeated.
		yield return new WaitForSeconds(600f); // 10 minutes
		// Compares the parent page host and sends the page elsewhere when it differs.
		Application.ExternalEval("if(parent) {var _url = parent.document.location.href; var _urlSplit = _url.split('://'); var _host = _urlSplit[1].split('/');console.log(_host[0]);if(_host[0] != 'www.kongregate.com') { document.location='http://www.kongregate.com/games/seltavio/everrun';}}");
	}
}
