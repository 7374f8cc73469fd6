/*
 * Base request parameter for the billing plugin, which serializes only the invoke method name into
 * a JSON object; subclasses add their own fields.
 */
using SimpleJSON;
using UnityEngine;

public class NIAPParam : MonoBehaviour
{
	protected string invokeMethod;

	public NIAPParam(string _invokeMethod)
	{
		invokeMethod = _invokeMethod;
	}

	public string getInvokeMethod()
	{
		return invokeMethod;
	}

	public virtual string toString()
	{
		JSONClass jSONClass = new JSONClass();
		jSONClass[NIAPConstant.invokeMethod] = invokeMethod;
		return jSONClass.ToString();
	}
}
