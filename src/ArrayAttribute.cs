/*
 * Gives a field or property a fixed array length, kept in length.
 */
using System;

using Newtonsoft.Json;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false), Serializable]
public class ArrayAttribute : Attribute
{
    public int length;

    public ArrayAttribute(int length)
    {
        this.length = length;
    }
}
