/*
 * Creates the Android plugin object in Awake and passes it the unit id, then polls it each frame
 * and shows the interstitial once it reports loaded.
 */
using UnityEngine;
using System;
//this file utilise the googleplay plugin 
[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {
	static AdmobInterstitial s_Controller;
	static AndroidJavaObject jo;
 public bool  bol_= true;
	static public string InterUnit_Id= "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    static int iTime;
	  void Awake(){
		 s_Controller=this;
	
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		
		jo.Call ("playintads",InterUnit_Id);
    
		}

	void  Update (){

		if(jo.Call<bool> ("isInterstitialLoaded") && bol_ ){
			// Cleared before the display call so the ad is shown only once, unless bol_ is set
			// true again.
			bol_ = false;
			jo.Call ("displayInterstitial");
		}
	
	}
	

	
}
