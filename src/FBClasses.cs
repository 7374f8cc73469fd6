/*
 * Plain data holders built from parsed JSON nodes for social-platform gifts and friends, plus a
 * MonoBehaviour that keeps a page address in a static field. FBGoldReceived takes sender,
 * remaining time, sent time and collected state from a JSON record, or is created locally for a
 * new send with an expiry 24 hours from now. FBUser reads id, name and the nested picture data.
 * Values are read once in the constructors and exposed through mostly read-only properties.
 */
using UnityEngine;
using SimpleJson;
using System.Globalization;

public class FBGoldReceived
{
	private string m_SenderId;
	private int m_TimeLeft;
	private string m_Timestamp;
	private System.DateTime m_ExpireTime;
	private bool m_IsCollected;

	public FBGoldReceived() {}

	/// <summary>
	/// Expects keys senderId, timeLeft, sentOn and collected; sentOn feeds the expiry calculation
	/// below.
	/// </summary>
	public FBGoldReceived(JSONNode json)
	{
		m_SenderId = ConvertJson.ToString(json.GetValue("senderId"));
		m_TimeLeft = ConvertJson.ToInt32(json.GetValue("timeLeft"));
		m_Timestamp = ConvertJson.ToString(json.GetValue("sentOn"));
		string is_collected = ConvertJson.ToString(json.GetValue("collected"));

		// Only the exact string "yes" marks the gift as collected; any other value, including a
		// missing one, leaves it uncollected.
		m_IsCollected = (is_collected == "yes") ? true : false;

		System.DateTime timestamp;
		// The pattern needs millisecond precision and a trailing Z. For example, a value ending
		// ".123Z" is read as UTC, and the expiry becomes that instant plus 24 hours. If parsing
		// fails, m_ExpireTime keeps the default DateTime value.
		if (System.DateTime.TryParseExact(m_Timestamp,
			"yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
			CultureInfo.InvariantCulture,
			DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal,
			out timestamp)) {
			System.DateTime expiretime = timestamp.AddHours(24);
			m_ExpireTime = expiretime;
		}
	}


	public FBGoldReceived(string senderId)
	{
		m_SenderId = senderId;
		m_TimeLeft = 0;
		m_IsCollected = false;
		// Locally created gifts expire 24 hours after creation in UTC, which matches the UTC
		// expiry derived from sentOn.
		m_ExpireTime = System.DateTime.UtcNow.AddHours(24.0);
	}

	public string SenderId
	{
		get { return m_SenderId; }
	}

	public int TimeLeft
	{
		get { return m_TimeLeft; }
		set { m_TimeLeft = value; }
	}

	public System.DateTime ExpireTime
	{
		get { return m_ExpireTime; }
	}

	public bool IsCollected
	{
		get { return m_IsCollected; }
	}
}

public class FBUser
{
	private string m_UserId;
	private string m_UserName;
	private string m_UserPictureURL;

	public int GoldReceivedTimeLeft;

	public FBUser() {}

	public FBUser (JSONNode json)
	{
		m_UserId = ConvertJson.ToString(json.GetValue("id"));
		m_UserName = ConvertJson.ToString(json.GetValue("name"));
		// The URL and silhouette flag sit two levels down, under picture, then data.
		JSONNode picture = (JSONNode)json.GetValue("picture");
		JSONNode picture_data = (JSONNode)picture.GetValue("data");
		m_UserPictureURL = ConvertJson.ToString(picture_data.GetValue("url"));
		UserPictureIsSilhouette = ConvertJson.ToBoolean (picture_data.GetValue ("is_silhouette"));
	}

	public string UserId
	{
		get { return m_UserId; }
	}

	public string UserName
	{
		get { return m_UserName; }
	}

	public string UserPictureURL
	{
		get { return m_UserPictureURL; }
	}

	public bool UserPictureIsSilhouette {get; private set;}
}

public class FBcanvas : MonoBehaviour
{
	/// <summary>
	/// Static, so every FBcanvas instance and any other reader share one value until
	/// SetWindowLocationHref replaces it.
	/// </summary>
	public static string windowLocationHref = string.Empty;

	public void SetWindowLocationHref(string href)
	{
		windowLocationHref = href;
	}
	
	void Awake()
	{
	}
}
