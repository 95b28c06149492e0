// Stand-in for the DOTween plug-in (namespace DG.Tweening): Transform.DOScale really scales over the engine's frames,
// and SetEase shapes it. Only what the game's scripts call.
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad }

	public class Tweener
	{
		internal Ease ease = Ease.Linear;

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			var tweener = new Tweener();
			Vector3 from = target.localScale;
			Engine.Tween(duration, () => target, k => target.localScale = Vector3.Lerp(from, endValue, tweener.ease == Ease.OutQuad ? k * (2f - k) : k));
			return tweener;
		}
	}
}
