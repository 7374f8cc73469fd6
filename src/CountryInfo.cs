// A country of the country list: its code (flag sprite name) and name.
[System.Serializable]
public class CountryInfo
{
	public string countryCode;
	public string countryName;
}
