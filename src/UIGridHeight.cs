// A UIGrid whose rows take the height of their content.
public class UIGridHeight : UIGrid
{
}
