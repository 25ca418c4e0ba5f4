using System;

/// <summary>
/// String carried by an enum member (scene, object, method, animation or resource name); read by
/// KeyEnum.GetKeyValue.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class KeyValue : Attribute
{
    public string Value;

    public KeyValue(string value)
    {
        Value = value;
    }
}
