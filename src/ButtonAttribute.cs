/*
 * A field attribute that names a method, a button label and the arguments to pass. A field may
 * carry several of them, and all three values are fixed once it is built.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field, Inherited = true,AllowMultiple = true)]
public sealed class ButtonAttribute : PropertyAttribute
{
    public ButtonAttribute(string function, string name, params object[] parameters)
    {
        this.Function = function;
        this.Name = name;
        this.Parameters = parameters;
    }
    /// <summary>
    /// 呼び出す関数名
    /// </summary>
    public string Function{get;private set;}
    
    /// <summary>
    /// ボタンの名前
    /// </summary>
    public string Name { get; private set; }

    public object[] Parameters { get; private set; }
}
