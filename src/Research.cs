/// <summary>
/// Stores one research entry's current and maximum level as bytes, each in the range 0-255; the
/// constructor sets both, and the properties read and write the two fields directly.
/// </summary>
public class Research
{
    byte m_CurrentLevel;
    byte m_MaxLevel;

    public Research(byte level, byte maxLevel)
    {
        this.m_CurrentLevel = level;
        this.m_MaxLevel = maxLevel;
    }

    public byte CurrentLevel
    {
        get
        {
            return this.m_CurrentLevel;
        }
        set
        {
            this.m_CurrentLevel = value;
        }
    }

    public byte MaxLevel
    {
        get
        {
            return this.m_MaxLevel;
        }
        set
        {
            this.m_MaxLevel = value;
        }
    }
}
