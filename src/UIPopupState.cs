// How a UIPopUp was closed.
public enum UIPopupState
{
	SUBMIT,
	CANCEL
}
