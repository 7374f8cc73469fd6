// A UIGrid that wraps its cells onto new rows.
public class UIGridWrapping : UIGrid
{
}
