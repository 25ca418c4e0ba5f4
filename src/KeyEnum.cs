using System.Reflection;
using System;
using UnityEngine;

public static class KeyEnum
{
    public static string GetKeyValue<T>(T value)
    {
        // Returned as null when the field carries no KeyValue attribute.
        string keyValue = null;
        //Enum Type을 가지고 온다.
        Type type = value.GetType();

        //Enum 필드를 가지고 온다.
        FieldInfo field = type.GetField(value.ToString());

        //Enum 필드에서 KeyValue 속성을 가지고 온다.
        KeyValue[] attributes = field.GetCustomAttributes(typeof(KeyValue), false) as KeyValue[];
        //Value 속성을 가지고 온다.
        if (attributes.Length > 0)
        {
            // Only the first KeyValue attribute is read.
            keyValue = attributes[0].Value;
        }

        return keyValue;

    }
}
