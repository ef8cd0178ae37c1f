using UnityEngine;
/// <summary>
/// Has no behaviour; it only marks the object.
/// </summary>
public class touchraycast : MonoBehaviour
{
	public touchraycast()
	{
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
}
