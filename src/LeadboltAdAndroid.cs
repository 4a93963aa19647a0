/*
 * A lazily created singleton forwards ad requests from Unity to a native Android plugin. Each call
 * goes through an injected helper, using short method-name constants. Calls do nothing unless the
 * app runs on Android and SetNativeHelper has been given a non-null helper. SetNativeHelper
 * creates the native object and then reads section IDs from a scene object named "LeadboltAdAgent"
 * to initialize it. Callers should therefore set the helper before relying on the load, show,
 * enable or destroy calls.
 */
using UnityEngine;
using System;

public class LeadboltAdAndroid
{
    /// <summary>
    /// Private so the only way to get an object is through Instance(), which keeps a single shared
    /// copy in _instance.
    /// </summary>
    private LeadboltAdAndroid(){}
    private static LeadboltAdAndroid _instance = null;

    /// <summary>
    /// These constants are passed to the helper as they stand: RM_CLASS completes the native class
    /// name, RM_INSTANCE goes to CreateInstance, and the rest name native methods for Call, so
    /// renaming any of them breaks the native lookup.
    /// </summary>
    private const string RM_CLASS			    = "g";
    private const string RM_INSTANCE			= "i";
    private const string RM_INIT				= "a";
    private const string RM_LOAD_AD				= "b";
    private const string RM_DESTROY_AD			= "c"; 
    private const string RM_SHOW_AD				= "d"; 
    private const string RM_DISABLE_AD			= "e"; 
    private const string RM_ENABLE_AD			= "f"; 
    private const string RM_IS_AD_ENABLED		= "h"; 
    private const string RM_LOAD_REENGAGEMENT	= "j"; 	
	
	private ILeadboltAdNativeHelper _nativeHelper = null;
	
	/// <summary>
	/// Normalizes every Android section ID on the agent component in place, turning null into empty
	/// and trimming the rest, so the scene object's fields are changed too. It calls Init only when
	/// at least one ID is non-empty.
	/// </summary>
	private void GrabConfigFromAgent()
	{
		if( _instance == null )
		{
			return;
		}
		
		// If no GameObject has this exact name, or it lacks a LeadboltAdAgent component, the
		// method returns without initializing anything.
		GameObject lbgo  = GameObject.Find("LeadboltAdAgent");
		if( lbgo != null )
		{
			LeadboltAdAgent lbagent = lbgo.GetComponent<LeadboltAdAgent>();
			if( lbagent != null )
			{
				if( lbagent.sectionIdBannerAndroid != null )
				{
					lbagent.sectionIdBannerAndroid = lbagent.sectionIdBannerAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdBannerAndroid = string.Empty;
				}
				if( lbagent.sectionIdInterstitialAndroid != null )
				{
					lbagent.sectionIdInterstitialAndroid = lbagent.sectionIdInterstitialAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdInterstitialAndroid = string.Empty;
				}
				if( lbagent.sectionIdOverlayAndroid != null )
				{
					lbagent.sectionIdOverlayAndroid = lbagent.sectionIdOverlayAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdOverlayAndroid = string.Empty;
				}
				if( lbagent.sectionIdAppWallAndroid != null )
				{
					lbagent.sectionIdAppWallAndroid = lbagent.sectionIdAppWallAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdAppWallAndroid = string.Empty;
				}
				if( lbagent.sectionIdInAppAlertAndroid != null )
				{
					lbagent.sectionIdInAppAlertAndroid = lbagent.sectionIdInAppAlertAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdInAppAlertAndroid = string.Empty;
				}
				if( lbagent.sectionIdRichMediaAndroid != null )
				{
					lbagent.sectionIdRichMediaAndroid = lbagent.sectionIdRichMediaAndroid.Trim();
				}
				else
				{
					lbagent.sectionIdRichMediaAndroid = string.Empty;
				}
				if( lbagent.sectionIdFloatingAndroid != null )
				{
					lbagent.sectionIdFloatingAndroid = lbagent.sectionIdFloatingAndroid.Trim();
				}		
				else
				{
					lbagent.sectionIdFloatingAndroid = string.Empty;
				}	
				if( lbagent.sectionIdReengagementAndroid != null )
				{
					lbagent.sectionIdReengagementAndroid = lbagent.sectionIdReengagementAndroid.Trim();
				}		
				else
				{
					lbagent.sectionIdReengagementAndroid = string.Empty;
				}					
				
				// For example, a banner ID of "  abc " becomes "abc" and triggers Init, while IDs
				// that are all blank or whitespace trim to empty and skip Init.
				if( lbagent.sectionIdBannerAndroid != string.Empty ||
				    lbagent.sectionIdInterstitialAndroid != string.Empty ||
				    lbagent.sectionIdOverlayAndroid != string.Empty ||
				    lbagent.sectionIdAppWallAndroid != string.Empty ||
				    lbagent.sectionIdInAppAlertAndroid != string.Empty ||
				    lbagent.sectionIdRichMediaAndroid != string.Empty ||
				    lbagent.sectionIdFloatingAndroid != string.Empty ||
				    lbagent.sectionIdReengagementAndroid != string.Empty )
				{
					Init( lbagent.sectionIdBannerAndroid,
					      lbagent.sectionIdInterstitialAndroid,
    					  lbagent.sectionIdOverlayAndroid,
    					  lbagent.sectionIdAppWallAndroid,
    					  lbagent.sectionIdInAppAlertAndroid,
    					  lbagent.sectionIdRichMediaAndroid,
    					  lbagent.sectionIdFloatingAndroid,
    					  lbagent.sectionIdReengagementAndroid);	
				}
				
			}
		}
	}
	
	public static LeadboltAdAndroid Instance()
	{
		if( _instance == null )
		{
			_instance = new LeadboltAdAndroid();
		}
		return _instance;
	}
	
	/// <summary>
	/// The helper is stored even off Android, but native creation happens only on Android. Calling
	/// this again creates a fresh native instance and re-runs the agent config.
	/// </summary>
	public void SetNativeHelper(ILeadboltAdNativeHelper helper)
	{
		_nativeHelper = helper;
		
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			// Creates the native object from "com.welsavo.u3d.plugins.leadbolt." + RM_CLASS,
			// giving "com.welsavo.u3d.plugins.leadbolt.g". It must come before
			// GrabConfigFromAgent, because Init calls through this helper.
			_nativeHelper.CreateInstance("com.welsavo.u3d.plugins.leadbolt." + RM_CLASS, RM_INSTANCE);	
			
			GrabConfigFromAgent();
		}	
	}
	
	/// <summary>
	/// Null IDs become empty strings before the call because the native side receives one
	/// positional object array. The array order must match the parameter order the native method
	/// expects.
	/// </summary>
	public void Init( string secIdBanner,
					  string secIdInterstitial,
					  string secIdOverlay,
					  string secIdAppWall,
					  string secIdInAppAlert,
					  string secIdRichMedia,
					  string secIdFloating,
					  string secIdReengagement )
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			if( secIdBanner == null ) { secIdBanner = ""; }
			if( secIdInterstitial == null ) { secIdInterstitial = ""; }
			if( secIdOverlay == null ) { secIdOverlay = ""; }
			if( secIdAppWall == null ) { secIdAppWall = ""; }
			if( secIdInAppAlert == null ) { secIdInAppAlert = ""; }
			if( secIdRichMedia == null ) { secIdRichMedia = ""; }
			if( secIdFloating == null ) { secIdFloating = ""; }		
			if( secIdReengagement == null ) { secIdReengagement = ""; }		
			
			_nativeHelper.Call( RM_INIT, new object[]{ secIdBanner, 
													   secIdInterstitial, 
													   secIdOverlay, 
													   secIdAppWall, 
													   secIdInAppAlert, 
													   secIdRichMedia, 
													   secIdFloating,
													   secIdReengagement} );	
		}
	}	
	
	public void LoadAd( LeadboltAdType adType, bool hide )
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			// The enum is sent as its int value, so the native side depends on LeadboltAdType's
			// numeric values staying the same.
			_nativeHelper.Call( RM_LOAD_AD, new object[]{ (int)adType, hide} );	
		}
	}
	
	public void DestroyAd( LeadboltAdType adType )
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			_nativeHelper.Call( RM_DESTROY_AD, new object[]{ (int)adType} );	
		}
	}
	
	public void ShowAd( LeadboltAdType adType )
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			_nativeHelper.Call( RM_SHOW_AD, new object[]{ (int)adType} );	
		}
	}
	
	public void DisableAd()
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			// destroy immediately, dont wait for DestroyAd_callback from native,
			// cos we might re-enabled again before Destroy call could finish.
			DestroyAd(LeadboltAdType.Banner);
			DestroyAd(LeadboltAdType.Interstitial);
			DestroyAd(LeadboltAdType.Overlay);
			DestroyAd(LeadboltAdType.AppWall);
			DestroyAd(LeadboltAdType.InAppAlert);
			DestroyAd(LeadboltAdType.RichMedia);
			DestroyAd(LeadboltAdType.Floating);
			
			// Disabling is sent after the seven destroy calls. The reengagement type is not among
			// those destroyed here.
			_nativeHelper.Call( RM_DISABLE_AD, new object[]{} );	
		}
	}
	
	public void EnableAd()
	{
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			_nativeHelper.Call( RM_ENABLE_AD, new object[]{} );		
		}
	}
	
	public bool IsAdEnabled()
	{
	    // Defaults to true, so off Android or before a helper is set this reports ads as enabled
	    // without asking native code.
	    bool ad = true;
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			ad = _nativeHelper.Call<bool>( RM_IS_AD_ENABLED, new object[]{} );	
		}
		return ad;
	}
	
	/// <summary>
	/// Empty: focus changes are not forwarded to native code.
	/// </summary>
	public void onFocusGot()
	{
	}
	
	/// <summary>
	/// Empty, like onFocusGot.
	/// </summary>
	public void onFocusLost()
	{
	}
	
	public void LoadReengagement()
	{		
		if( Application.platform == RuntimePlatform.Android && _nativeHelper != null)
		{
			// No section ID is passed here, because the reengagement ID reaches native code only
			// through Init.
			_nativeHelper.Call( RM_LOAD_REENGAGEMENT, new object[]{} );		
		}
	}	
	
	
}
