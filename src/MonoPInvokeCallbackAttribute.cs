/*
 * An attribute that takes a Type but stores nothing; its constructor body is empty.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
