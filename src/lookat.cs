using UnityEngine;

/// <summary>
/// The knife's component: while IsKnife is set, the knife follows the pointer.
/// </summary>
public class lookat : MonoBehaviour
{
	public static bool IsKnife;

	void Update()
	{
		if (IsKnife)
		{
			Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(pointer.x, pointer.y, transform.position.z);
		}
	}
}
