/*
 * On start, uses reflection to call the public or private instance method of this class named in
 * MethodToCall, with no arguments.
 */
using UnityEngine;
using System.Reflection;

public class FunctionDemo : MonoBehaviour 
{
    public string MethodToCall;
 
    void Start() 
	{
        typeof(FunctionDemo).GetMethod(MethodToCall, BindingFlags.Default|BindingFlags.Public |BindingFlags.NonPublic |BindingFlags.Instance).Invoke(this, null);
    }
 
    void Update () 
	{
	
	}
    
    private void Foo() 
	{
        Debug.Log("Foo");
    }
 
    private void Bar() 
	{
        Debug.Log("Bar");
    }
}
