/*
 * Start and Update have empty bodies, so this component has no behaviour of its own.
 */
using UnityEngine;
public class touchraycast : MonoBehaviour
{
	private void Start()
	{
	}
	private void Update()
	{
	}
}
