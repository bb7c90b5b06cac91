// Stand-in for the Unity editor's inspector pieces that the property drawers use; the editor is not
// here. GUI.Button prints the button and answers whether the host clicked it (GUI.clicked).
using System;

namespace UnityEngine
{
	public struct Rect
	{
	}
	
	public class GUIContent
	{
		public string text;
		
		public GUIContent(string text)
		{
			this.text = text;
		}
	}
	
	public static class GUI
	{
		public static string clicked;
		
		public static bool Button(Rect position, GUIContent content)
		{
			Console.WriteLine("[" + content.text + "]");
			
			return content.text == clicked;
		}
	}
}

namespace UnityEditor
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CustomPropertyDrawer : Attribute
	{
		public Type type;
		
		public CustomPropertyDrawer(Type type)
		{
			this.type = type;
		}
	}
	
	public class PropertyDrawer
	{
		public UnityEngine.PropertyAttribute attribute;
		
		public virtual void OnGUI(UnityEngine.Rect position, SerializedProperty property, UnityEngine.GUIContent label)
		{
		}
	}
	
	public class SerializedObject
	{
		public UnityEngine.Object targetObject;
		
		public SerializedObject(UnityEngine.Object obj)
		{
			targetObject = obj;
		}
	}
	
	public class SerializedProperty
	{
		public SerializedObject serializedObject;
	}
}
