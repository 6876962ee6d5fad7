// Small working replacement for the parts of the Gamelogic extensions library that src/Gamelogic
// uses: the generator interfaces, GLMonoBehaviour, and ResponseCurveVector3, a curve through
// (time, point) samples, linear between them and clamped at the ends.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Gamelogic
{
	public interface IGenerator
	{
		object Next();
	}

	public interface IGenerator<T> : IGenerator
	{
		new T Next();
	}

	public class GLMonoBehaviour : MonoBehaviour { }

	public class ResponseCurveVector3
	{
		readonly List<float> times;
		readonly List<Vector3> points;

		public ResponseCurveVector3(IEnumerable<float> inputSamples, IEnumerable<Vector3> outputSamples)
		{
			times = inputSamples.ToList();
			points = outputSamples.ToList();
		}

		public Vector3 this[float t]
		{
			get
			{
				if (t <= times[0]) return points[0];
				for (int i = 1; i < times.Count; i++)
					if (t <= times[i])
						return Vector3.Lerp(points[i - 1], points[i], (t - times[i - 1]) / (times[i] - times[i - 1]));
				return points[points.Count - 1];
			}
		}
	}
}
