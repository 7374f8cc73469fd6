/*
 * Builds the init request, fixing the invoke method and serializing it together with the public
 * key as one JSON object.
 */
using SimpleJSON;

public class NIAPParamInit : NIAPParam
{
	protected string publicKey;

	public NIAPParamInit(string _publicKey)
		: base(NIAPConstant.InvokeMethod.init)

	{
		publicKey = _publicKey;
	}

	public override string toString()
	{
		JSONClass jSONClass = new JSONClass();
		jSONClass[NIAPConstant.invokeMethod] = invokeMethod;
		jSONClass[NIAPConstant.Param.publicKey] = publicKey;
		return jSONClass.ToString();
	}
}
