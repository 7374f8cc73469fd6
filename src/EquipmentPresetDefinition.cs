// A saved hero equipment preset: slot, name and equipment id -> equipment slot.
public class EquipmentPresetDefinition : MarchPresetDefinition
{
}
