/*
 * Calls static methods of one named Java class through Unity's Android interop; each call opens a
 * new AndroidJavaClass and disposes it afterwards.
 */
using UnityEngine;

public class CSharpCallJavaBridge
{
    private string javaClassNameStr;


    public CSharpCallJavaBridge(string javaClassName)
    {
        this.javaClassNameStr = javaClassName;
    }

    public void CallMethodReturnVoid(string apiName,params object[] args)
    {
        Debug.Log("Call api:" + apiName);
        
        using (AndroidJavaClass jc = new AndroidJavaClass(javaClassNameStr))
        {
            // Exceptions are not caught here, unlike in CallMethodReturnInt.
            jc.CallStatic(apiName, args);
        }
    }


    public int CallMethodReturnInt(string apiName,params object[] args)
    {
        Debug.Log("Call api:" + apiName);
        
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(javaClassNameStr))
            {
                return jc.CallStatic<int>(apiName, args);
            }
        }
        catch (UnityException)
        {
            
            // A UnityException is reported as 0, so callers can't tell a failed call from a real 0
            // result.
            return 0;
        }
    }
}
