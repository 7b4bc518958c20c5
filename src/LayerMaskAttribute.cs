/*
 * An empty marker attribute for fields; it carries no data.
 */
using UnityEditor;
using UnityEngine;
public class LayerMaskAttribute : PropertyAttribute
{
	public LayerMaskAttribute ()
	{

	}
}
