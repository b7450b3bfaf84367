/*
 * Attribute for classes, structs, properties and fields that stores four settings from its
 * constructor: ChineseName, ConditionalSourceField, HideInInspector and IsReadOnly.
 */
using System;
using UnityEngine;

namespace InspectorNote;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
public class CustomerAttribute : PropertyAttribute
{
    public string ChineseName;

    public string ConditionalSourceField;

    public bool HideInInspector;

    public bool IsReadOnly;

    /// <summary>
    /// Every argument is optional; omitted ones become empty strings or false.
    /// </summary>
    public CustomerAttribute(string chineseName = "", string conditionalSourceField = "", bool hideInInspector = false, bool isReadOnly = false)
    {
        ChineseName = chineseName;
        ConditionalSourceField = conditionalSourceField;
        HideInInspector = hideInInspector;
        IsReadOnly = isReadOnly;
    }
}
