// Stand-in for the iTween tween library, which no registry serves: a small working replacement
// with the calls the menu makes. Tweens are linear and step on the UnityEngine.Time clock.
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween
{
	// Name/value pairs, as in iTween.Hash("x", 1f, "time", 0.5f).
	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// Moves the axes named ("x", "y", "z") of the world position to the given values.
	public static void MoveTo(GameObject target, Hashtable args){
		Tween(args, new[] { "x", "y", "z" }, axis => target.transform.position[axis], (axis, value) => {
			Vector3 position = target.transform.position;
			position[axis] = value;
			target.transform.position = position;
		});
	}

	// Fades the alpha of the object's SpriteRenderer; nothing happens where there is none.
	public static void FadeTo(GameObject target, Hashtable args){
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		if(sprite != null){
			Tween(args, new[] { "alpha" }, axis => sprite.color.a, (axis, value) => SetAlpha(sprite, value));
		}
	}

	// Sets the alpha to the given value at once and fades back to the alpha it had.
	public static void FadeFrom(GameObject target, Hashtable args){
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		if(sprite == null){
			return;
		}
		Hashtable back = (Hashtable)args.Clone();
		back["alpha"] = sprite.color.a;
		SetAlpha(sprite, Number(args, "alpha", 0));
		FadeTo(target, back);
	}

	static void SetAlpha(SpriteRenderer sprite, float alpha){
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	static float Number(Hashtable args, string key, float otherwise){
		return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : otherwise;
	}

	// Takes the start values when the delay has passed, then steps linearly to the targets over
	// "time" seconds (1 when not given).
	static void Tween(Hashtable args, string[] keys, Func<int, float> get, Action<int, float> set){
		int[] axes = Enumerable.Range(0, keys.Length).Where(axis => args.ContainsKey(keys[axis])).ToArray();
		float delay = Number(args, "delay", 0), time = Number(args, "time", 1), start = Time.time + delay;
		float[] from = null;
		Time.Schedule(delay, () => {
			from = from ?? axes.Select(get).ToArray();
			float done = Math.Min(1, (Time.time - start) / time);
			for(int i = 0; i < axes.Length; i++){
				set(axes[i], from[i] + (Number(args, keys[axes[i]], 0) - from[i]) * done);
			}
			return done < 1;
		});
	}
}
