// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no ad service; an ad is always ready and showing
// one logs it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() => true;

		public static void Show() => Debug.Log("Advertisement: Show");
	}
}
