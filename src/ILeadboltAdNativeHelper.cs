/*
 * Declares a contract for creating a native object from a class name and factory method, then
 * calling its methods by name, with or without a return value.
 */
using System;

public interface ILeadboltAdNativeHelper
{
    void CreateInstance(string className, string instanceMethod);
    void Call(string methodName, params Object[] args);
    void Call(string methodName, string signature, Object arg);
    ReturnType Call<ReturnType>(string methodName, params Object[] args);
}
