using System.Runtime.InteropServices;
using UnityEngine;

public class GHPlugin 
{
#if UNITY_IPHONE

	[DllImport("__Internal")]
	private static extern string GetIDFA ();
    #endif

}
