/*
 * Builds a consume request: the constructor fixes the invoke method, and toString writes it
 * together with the purchase's JSON text and signature as one JSON object.
 */
using SimpleJSON;

public class NIAPParamConsume : NIAPParam
{
	protected string purchaseAsJsonText;

	protected string signature;

	public NIAPParamConsume(string _purchaseAsJsonText, string _signature)
		: base(NIAPConstant.InvokeMethod.requestConsume)

	{
		purchaseAsJsonText = _purchaseAsJsonText;
		signature = _signature;
	}

	public override string toString()
	{
		JSONClass jSONClass = new JSONClass();
		jSONClass[NIAPConstant.invokeMethod] = invokeMethod;
		jSONClass[NIAPConstant.Param.purchaseAsJsonText] = purchaseAsJsonText;
		jSONClass[NIAPConstant.Param.signature] = signature;
		return jSONClass.ToString();
	}
}
