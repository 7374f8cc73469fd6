/*
 * Wraps a JSON object whose keys are the numeric capacity Ids written as text, and reads integer
 * capacities from it, returning 0 when a key is absent.
 */
using SimpleJson;
using UnityEngine;

public class BuildingCapacities
{
	public enum Id
	{
		HOSPITAL_BEDS = 1,
		BARACKS_SLOTS
	}
	
	private JSONNode m_BuildingCapacitiesJson;
	
	public BuildingCapacities(JSONNode json)
	{
		m_BuildingCapacitiesJson = json; 
	}

	private JSONNode BuildingCapacitiesJson { get { return m_BuildingCapacitiesJson; }}

	public int GetHospitalBeds()
	{
		object v;
		int bedsResult = 0;
		// The enum value becomes the text key, e.g. HOSPITAL_BEDS gives "1" and BARACKS_SLOTS
		// gives "2".
		if(this.m_BuildingCapacitiesJson.TryGetValue((int)Id.HOSPITAL_BEDS + string.Empty, out v))
		{
			bedsResult  = ConvertJson.ToInt32(v);
		}
		
		return bedsResult;
	}
	
	public int GetBaracksSlots()
	{
		object v;
		int bedsResult = 0;
		if(this.m_BuildingCapacitiesJson.TryGetValue((int)Id.BARACKS_SLOTS + string.Empty, out v))
		{
			bedsResult  = ConvertJson.ToInt32(v);
		}
		
		return bedsResult;
	}

}
