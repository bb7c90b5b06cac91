using UnityEngine;
using UnityEditor;
using System.Reflection;

/// <summary>
/// Draws a ButtonAttribute as a button that calls the method named by Function on the inspected
/// object.
/// </summary>
[CustomPropertyDrawer(typeof(ButtonAttribute))]
public class ButtonDrawer : PropertyDrawer
{
	public override void OnGUI(Rect position, SerializedProperty property, GUIContent label)
	{
		ButtonAttribute button = (ButtonAttribute)attribute;
		
		if(GUI.Button(position, new GUIContent(button.Name)) == true)
		{
			object target = property.serializedObject.targetObject;
			
			target.GetType().GetMethod(button.Function, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, button.Parameters);
		}
	}
}
