// Small working replacement for the SpriteSlicer2D library, written from what the scripts call:
// SliceAllSprites cuts every active sprite with a PolygonCollider2D that the segment crosses from
// side to side into two objects, one on each side of the line, each keeping the name, tag and
// parent; the original is taken out at once and destroyed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SpriteSlicer2D
{
	public static void SliceAllSprites(Vector3 worldStart, Vector3 worldEnd)
	{
		foreach (var go in Player.Scene().Where(g => g.activeInHierarchy && g.GetComponent<SpriteRenderer>() != null).ToList())
		{
			var poly = go.GetComponent<PolygonCollider2D>();
			if (poly == null || !poly.enabled) continue;
			Vector2 a = Local(go.transform, worldStart), b = Local(go.transform, worldEnd);
			if (Crossings(poly.points, a, b) < 2) continue;
			foreach (bool left in new[] { true, false })
			{
				var half = Half(poly.points, a, b, left);
				if (half.Count < 3) continue;
				var piece = Object.Instantiate(go);
				piece.name = go.name;
				piece.transform.parent = go.transform.parent;
				piece.GetComponent<PolygonCollider2D>().points = half.ToArray();
			}
			go.SetActive(false);
			Object.Destroy(go);
		}
	}

	static Vector2 Local(Transform t, Vector3 world)
	{
		Vector3 l = Quaternion.Inverse(t.rotation) * (world - t.position), s = t.lossyScale;
		return new Vector2(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y);
	}

	static float Side(Vector2 a, Vector2 b, Vector2 p) => (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);

	/// <summary>How many of the polygon's edges the segment a-b crosses.</summary>
	static int Crossings(Vector2[] pts, Vector2 a, Vector2 b)
	{
		int n = 0;
		for (int i = 0; i < pts.Length; i++)
		{
			Vector2 p = pts[i], q = pts[(i + 1) % pts.Length];
			if (Side(a, b, p) * Side(a, b, q) < 0 && Side(p, q, a) * Side(p, q, b) < 0) n++;
		}
		return n;
	}

	/// <summary>The part of the polygon on one side of the line through a and b.</summary>
	static List<Vector2> Half(Vector2[] pts, Vector2 a, Vector2 b, bool left)
	{
		var result = new List<Vector2>();
		for (int i = 0; i < pts.Length; i++)
		{
			Vector2 p = pts[i], q = pts[(i + 1) % pts.Length];
			float sp = Side(a, b, p) * (left ? 1 : -1), sq = Side(a, b, q) * (left ? 1 : -1);
			if (sp >= 0) result.Add(p);
			if (sp * sq < 0) result.Add(p + (q - p) * (sp / (sp - sq)));
		}
		return result;
	}
}
