/*
 * Fills a modal's title, subtitle and message labels, moves the message label's top anchor
 * depending on whether a subtitle is given, and blanks all three when disabled.
 */
using UnityEngine;

public class UIGeneralModal : MonoBehaviour
{
	// - General Modal ------------------------
	//
	// this is a broader usage modal, that can display a title,
	// a description and a message.
	//
	// ----------------------------------------

	public UILabel 		titleLabel;
	public UILabel 		subTitleLabel;
	public UILabel 		messageLabel;

	public void SetValues(string title, string description, string message)
	{
		titleLabel.text 	    = title;
		subTitleLabel.text 	    = description;
		messageLabel.text     	= message;
		if (description != string.Empty)
		{
		    // With a subtitle the message starts 55 units below its anchor target instead of 40,
		    // which leaves room for the subtitle.
		    messageLabel.topAnchor.absolute = -55;
		}
		else
		{
		    messageLabel.topAnchor.absolute = -40;
		}
		subTitleLabel.ResetAndUpdateAnchors();
	}
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor; it finds the three
	/// labels by child name.
	/// </summary>
	void Reset()
	{
		UILabel l;
		l = Utils.GetTransform("1. Title Label", transform).gameObject.GetComponent<UILabel>(); 		    titleLabel = l;
		l = Utils.GetTransform("2. Description", transform).gameObject.GetComponent<UILabel>(); 		    subTitleLabel = l;
		l = Utils.GetTransform("Message Label", transform).gameObject.GetComponent<UILabel>(); 		        messageLabel = l;
	}

	void OnDisable()
	{
		SetValues(string.Empty, string.Empty, string.Empty);
	}
}
