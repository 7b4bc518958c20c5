using System;
using UnityEditor;
using UnityEngine;
///
/// A simple example to allow buttons to be used in Inspector windows in the Unity Editor.
///
[AttributeUsage(AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    /// <summary>
    /// Public and static, so changing it alters the default width of every attribute created
    /// afterwards.
    /// </summary>
    public static float kDefaultButtonWidth = 150f;

    public readonly string MethodName;

    private float _buttonWidth = kDefaultButtonWidth;

    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
