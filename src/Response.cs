// A request's result: the reply body {"code": n, ...fields} (errors: {"code": 500, "errorMessage": "..."}).
using System;
using SimpleJson;

public class Response
{
	public const int STATUS_OK = 200;

	public static event Action UpdatePower;

	private JSONNode m_Message = new JSONClass();

	public int Code { get; private set; }

	public JSONNode Message
	{
		get { return m_Message; }
	}

	public void Set(JSONNode body)
	{
		m_Message = body ?? new JSONClass();
		object code;
		// A missing or null code counts as success (200); e.g. {"code": 500, "errorMessage":
		// "..."} sets 500.
		Code = m_Message.TryGetValue("code", out code) && code != null ? ConvertJson.ToInt32(code) : STATUS_OK;
	}

	/// <summary>
	/// Replaces only the message and leaves Code unchanged. A string body is parsed as JSON, and
	/// any other non-node value becomes an empty object.
	/// </summary>
	public void SetMessage(object body)
	{
		JSONNode node = body as JSONNode;
		if (node == null && body is string)
		{
			node = JSON.Parse((string)body);
		}
		m_Message = node ?? new JSONClass();
	}

	public static void UpdateAllPower()
	{
		if (UpdatePower != null)
		{
			UpdatePower();
		}
	}
}
