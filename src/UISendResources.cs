/*
 * Sends a trade march of resources to an alliance member. SetMarch zeroes every input, converts
 * the member's display coordinates to a grid target and shows the travel time. Each edit clamps
 * that input to the owned stock and updates the send button. Send packs the positive amounts into
 * the JSON content and starts the march.
 */
using SimpleJson;
using UnityEngine;

// Trade march content: { "<resource string id>": amount } (ResourcesTypes.stringId).
public class UISendResources : MonoBehaviour
{
	public UILabel targetName;
	public UILabel marchTime;
	/// <summary>
	/// Indexed by resource id; only slots STONE through SILVER are read or written here.
	/// </summary>
	public UIInput[] resourceInputs = new UIInput[6];
	public UIButton sendButton;

	private Vector2 m_Target;

	private void Awake()
	{
		EventDelegate.Set(sendButton.onClick, Send);
		for (int i = ResourcesTypes.STONE; i <= ResourcesTypes.SILVER; i++)
		{
			// Copies the loop variable so each lambda clamps its own resource rather than the
			// final value of i.
			int resource = i;
			resourceInputs[i].gameObject.name = ResourcesTypes.stringId[i];
			EventDelegate.Set(resourceInputs[i].onChange, () => Clamp(resource));
		}
	}

	public void SetMarch(AllianceMember member)
	{
		m_Target = Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(member.DisplayX, member.DisplayY, member.RealK);
		targetName.text = member.Name;
		for (int i = ResourcesTypes.STONE; i <= ResourcesTypes.SILVER; i++)
		{
			resourceInputs[i].value = "0";
		}
		float speed = Game.Instance.Bonuses.GetMarchRealSpeed(Game.Instance.TradeMarchBaseSpeed, false, March.Type.Trade);
		marchTime.text = Utils.FormatTime(Duration(speed));
		UIWindow.Show(GetComponent<UIPanel>());
		UpdateButton();
	}

	private float Duration(float speed)
	{
		return March.GetMarchTotalTimePreview(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), m_Target, speed);
	}

	private long Amount(int resource)
	{
		long amount;
		// Text that does not parse, such as an empty field, leaves amount at 0, so it counts as
		// nothing to send.
		long.TryParse(resourceInputs[resource].value, out amount);
		return amount;
	}

	private void Clamp(int resource)
	{
		long owned = (long)Game.Instance.getResource(resource).Amount;
		long amount = Amount(resource);
		// For example, with 500 owned a typed 800 is rewritten to 500, and a typed -3 becomes 0.
		if (amount < 0 || amount > owned)
		{
			resourceInputs[resource].value = System.Math.Max(0, System.Math.Min(amount, owned)).ToString();
		}
		UpdateButton();
	}

	private void UpdateButton()
	{
		long total = 0;
		for (int i = ResourcesTypes.STONE; i <= ResourcesTypes.SILVER; i++)
		{
			total += Amount(i);
		}
		// The button stays off until at least one resource has a positive amount.
		sendButton.isEnabled = total > 0;
	}

	private void Send()
	{
		JSONClass content = new JSONClass();
		for (int i = ResourcesTypes.STONE; i <= ResourcesTypes.SILVER; i++)
		{
			if (Amount(i) > 0)
			{
				content.Add(ResourcesTypes.stringId[i], new JSONData((ulong)Amount(i)));
			}
		}
		// Speed and duration are computed again at send time, so the march uses the bonuses
		// current when it is sent.
		float speed = Game.Instance.Bonuses.GetMarchRealSpeed(Game.Instance.TradeMarchBaseSpeed, false, March.Type.Trade);
		GameManager.Instance.StartTradeMarch(m_Target, Duration(speed), content);
		UIWindow.ShowClean(null, true);
	}
}
