using UnityEngine;
using System;

/// <summary>
/// Joins LeadboltAdAndroid to the native Java object through the engine's Java bridge.
/// </summary>
public class LeadboltAdNativeHelper : ILeadboltAdNativeHelper
{
    private AndroidJavaObject _nativeObject = null;

    /// <summary>
    /// Gets the native object from the class's static method instanceMethod.
    /// </summary>
    public void CreateInstance(string className, string instanceMethod)
    {
        _nativeObject = new AndroidJavaClass(className).CallStatic<AndroidJavaObject>(instanceMethod);
    }

    public void Call(string methodName, params Object[] args)
    {
        _nativeObject.Call(methodName, args);
    }

    /// <summary>
    /// The bridge finds the method from its argument, so the JNI signature is not needed.
    /// </summary>
    public void Call(string methodName, string signature, Object arg)
    {
        _nativeObject.Call(methodName, arg);
    }

    public ReturnType Call<ReturnType>(string methodName, params Object[] args)
    {
        return _nativeObject.Call<ReturnType>(methodName, args);
    }
}
