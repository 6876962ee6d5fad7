/*
 * Builds a Vector3 response curve through the nodes' positions, with times spread evenly from 0 to
 * 1, then places a copy of pathPrefab at points sampled along it every 0.02.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Gamelogic.Examples
{
	public class ResponseCurveTest : GLMonoBehaviour
	{
		public GameObject pathPrefab;
		public List<GameObject> nodes;
		
		public void Start()
		{
			ResponseCurveVector3 curve = MakeCurve();

			MakePath(curve);
		}

		private void MakePath(ResponseCurveVector3 curve)
		{
			for (float t = 0; t <= 1; t += 0.02f)
			{
				Vector3 position = curve[t];
				var pathNode = Instantiate(pathPrefab);
				pathNode.transform.position = position;			
			}
		}

		private ResponseCurveVector3 MakeCurve()
		{
			int count = nodes.Count;
			
			var times = new List<float>();
			// For example, five nodes get the times 0, 0.25, 0.5, 0.75 and 1, so the first node
			// sits at t = 0 and the last at t = 1.
			for (int i = 0; i < nodes.Count; i++) times.Add((float) i/(count - 1));

			//We can create the values directly from a selection on the nodes
			var points = nodes.Select(node => node.transform.position);
			
			var curve = new ResponseCurveVector3(times, points);
			
			return curve;
		}
	}
}
