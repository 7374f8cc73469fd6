/// <summary>
/// Immutable holder of a store product's display strings (name, amount and icon), set only by the
/// constructor.
/// </summary>
public class StoreProductDisplay
{
	public string Name { get; private set; }
	public string Amount { get; private set; }
	public string Icon { get; private set; }

	public StoreProductDisplay(string name, string amount, string icon)
	{
		Name = name;
		Amount = amount;
		Icon = icon;
	}
}
